using System.IO;
using UnityEngine;
using Xunit;

public class XmlTests
{
    /// <summary>
    /// Three DUCK elements: the first takes its life from a DEFINE constant, the second has a
    /// literal value and the third has no life attribute.
    /// </summary>
    const string Ducks = "<DATA><ALIAS ITEM=\"DUCK\" hp=\"life\" /><DEFINE MAX_HP=\"100\" />"
        + "<DUCK name=\"bear\" life=\"MAX_HP\" /><DUCK name=\"bunny\" life=\"7\" /><DUCK name=\"ghost\" /></DATA>";

    [Fact]
    public void ATextAssetIsReadThroughItsAliasAndDefineTables()
    {
        FileXmlUnity xml = new FileXmlUnity();
        // "ITEM" is passed rather than "DUCK", so the ALIAS entry must resolve it to the DUCK
        // elements.
        Assert.True(xml.ReadXml(new TextAsset(Ducks), "ITEM"));

        Assert.True(xml.IsRead());
        Assert.Equal("bear", xml.XmlLoadString("name"));
        // Expects "hp" to alias to life, whose value "MAX_HP" is then replaced by the DEFINE value
        // 100.
        Assert.Equal(100, xml.XmlLoadInt("hp"));
        Assert.True(xml.IsRead());
        Assert.Equal(7, xml.XmlLoadInt("hp"));
        Assert.True(xml.IsRead());
        // The third duck has no life attribute, so an int read is expected to yield 0.
        Assert.Equal(0, xml.XmlLoadInt("hp"));
        // After the third duck, IsRead is expected to report no further element.
        Assert.False(xml.IsRead());
        xml.Close();
        Assert.False(xml.IsReadXmlOk());
    }

    [Fact]
    public void AFileIsReadWithoutTheTables()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, Ducks);
        FileXmlBase xml = new FileXmlBase();

        Assert.True(xml.ReadXml(path, "DUCK"));
        Assert.True(xml.IsRead());
        // The second IsRead moves on to the second duck, bunny.
        Assert.True(xml.IsRead());
        Assert.Equal("bunny", xml.XmlLoadString("name"));
        Assert.Equal(7, xml.XmlLoadInt("life"));
        // Without the alias table, "hp" matches no attribute, so the result is expected to be
        // null.
        Assert.Null(xml.XmlLoadString("hp"));
        xml.Close();
        File.Delete(path);
    }
}
