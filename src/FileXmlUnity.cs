/*
 * Loads XML from a Unity TextAsset. It parses the text with three separate forward-only readers:
 * one kept for reading the main elements, one that fills the ALIAS map and one that fills the
 * DEFINE map.
 */
using System.Xml;
using UnityEngine;
using System.IO;

public class FileXmlUnity : FileXmlBase {

	public FileXmlUnity()
        :base()
	{

	}



	public bool ReadXml(TextAsset t, string mainElement)
	{
		Reset();
        xmlReader = XmlReader.Create(new StringReader(t.text), settings);

        if (IsReadXmlOk() == false)
            return false;

        XmlReader xmlReaderAlias = XmlReader.Create(new StringReader(t.text), settings);
		ReadAlias(xmlReaderAlias);


        XmlReader xmlReaderDefine = XmlReader.Create(new StringReader(t.text), settings);
        ReadDefine(xmlReaderDefine);

		// This must come after ReadAlias so that the main element name itself can be replaced by
		// an alias.
		SetMainElement(mainElement);

		//read
		return true;
	}
}
