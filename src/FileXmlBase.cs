/*
 * Reads elements from an XML document with a forward-only XmlReader and turns their attributes
 * into strings or ints. A subclass opens the reader, may fill the ALIAS and DEFINE maps, and then
 * sets the main element name. Callers loop on IsRead to step from one main element to the next. On
 * each element, XmlLoadString and XmlLoadInt read attributes by name, first swapping the name
 * through the alias map. XmlLoadInt can also turn a DEFINE name found in the attribute text into
 * its number. Close clears both maps and drops the reader.
 */
using System;
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System.IO;

public class FileXmlBase 
{
    protected XmlReader xmlReader;
    protected XmlReaderSettings settings;
    protected string mainElement;

    /// <summary>
    /// dicAlias maps the name a caller asks for to the name used in the XML; dicDefine maps
    /// attribute text to an integer.
    /// </summary>
    Dictionary<string, string> dicAlias;
    Dictionary<string, int> dicDefine;

    public FileXmlBase()
    {
        dicDefine = new Dictionary<string, int>();
        dicAlias = new Dictionary<string, string>();
        mainElement = string.Empty;
        settings = new XmlReaderSettings();
        settings.IgnoreComments = true;
        settings.IgnoreWhitespace = true;
        settings.ValidationType = ValidationType.None;
    }

    /// <summary>
    /// This base version opens a file path but does not read ALIAS or DEFINE, and Reset has just
    /// cleared both maps, so names pass through unchanged.
    /// </summary>
    public virtual bool  ReadXml(string xmlFile, string mainElement)
    {
        Reset();
        xmlReader = XmlReader.Create(xmlFile, settings);
        
        SetMainElement(mainElement);
        //read
        return IsReadXmlOk();
    }

    protected void SetMainElement( string mainElement )
    {
        string aliasMainElement = GetAliasName( mainElement );
        this.mainElement = aliasMainElement;
    }

    public bool IsRead()
    {
        // Each call moves forward to the next element with this name and returns false once none
        // are left; the reader cannot go back.
        return xmlReader.ReadToFollowing( mainElement );
    }

    public void Close()
    {
        dicDefine.Clear();
        dicAlias.Clear();
        // Close needs a live reader and throws if called again; Reset guards against this through
        // IsReadXmlOk.
        xmlReader.Close();
        xmlReader = null;
        mainElement = string.Empty;


    }

    public bool IsReadXmlOk()
    {
        if( xmlReader == null )
            return false;
        return true;
    }

    //string
    public string XmlLoadString(string attr)
    {
        string aliasAttri = GetAliasName( attr );
        return xmlReader.GetAttribute(aliasAttri);
    }

    //int
    public int XmlLoadInt(string attr)
    {
        string aliasAttri = GetAliasName( attr );
        return GetDefineValue(aliasAttri);
    }

    protected void Reset()
    {
        if( IsReadXmlOk() )
            Close();
    }

    protected void ReadDefine(XmlReader xmlReaderDefine)
    {
        dicDefine.Clear();
        while (xmlReaderDefine.ReadToFollowing("DEFINE"))
        {
            if (xmlReaderDefine.NodeType == XmlNodeType.Element)
            {
                for (int i = 0; i < xmlReaderDefine.AttributeCount; i++)
                {
                    xmlReaderDefine.MoveToAttribute(i);
                    // If a DEFINE name appears twice, Add throws ArgumentException, and a
                    // non-numeric value makes Convert.ToInt32 throw FormatException.
                    dicDefine.Add(xmlReaderDefine.Name, Convert.ToInt32(xmlReaderDefine.Value));
                }
            }
        }
        xmlReaderDefine.Close();

        Console.WriteLine("DEFINE");
        foreach (KeyValuePair<string, int> pair in dicDefine)
        {
            Console.WriteLine("Key:{0}, Value:{1}", pair.Key, pair.Value);
        }

    }
    
    protected void ReadAlias(XmlReader xmlReaderAlias)
    {
        dicAlias.Clear();
        while( xmlReaderAlias.ReadToFollowing("ALIAS") )
        {
            if (xmlReaderAlias.NodeType == XmlNodeType.Element)
            {
                for (int i = 0; i < xmlReaderAlias.AttributeCount; i++)
                {
                    xmlReaderAlias.MoveToAttribute(i);
                    // If an ALIAS name appears twice, Add throws ArgumentException.
                    dicAlias.Add(xmlReaderAlias.Name, xmlReaderAlias.Value);
                }
            }
        }
        xmlReaderAlias.Close();

        Console.WriteLine("ALIAS");
        foreach (KeyValuePair<string, string> pair in dicAlias)
        {
            Console.WriteLine("Key:{0}, Value:{1}", pair.Key, pair.Value);
        }
    }

    private string GetAliasName( string attr )
    {
        string aliasName;

        if (dicAlias.TryGetValue(attr, out aliasName))
        {
            return aliasName;
        }

        return attr;

    }

    private int GetDefineValue( string define )
    {
        // Example: hp="HP_MAX" with DEFINE HP_MAX="100" gives 100; hp="7" is not a key, so the
        // value is converted to 7; a missing hp gives 0; an undefined "abc" throws
        // FormatException.
        string attrVal = xmlReader.GetAttribute(define);
        if(attrVal == null)
            return 0;

        int defineVal;
        if( dicDefine.TryGetValue( attrVal, out defineVal) )
            return defineVal;

        return Convert.ToInt32(xmlReader.GetAttribute(define));
    }
}
