/*
 * Holds one XML document, loaded from a decrypted download or from a string; reads and writes node
 * text by XPath and saves the document encrypted to disk.
 */
using System.Collections;
using System.Xml;
using UnityEngine;

public class XMLParse : MonoBehaviour
{
	/// <summary>
	/// With XmlResolver set to null, external resources such as DTDs are not fetched while the
	/// document loads.
	/// </summary>
	private XmlDocument xml = new XmlDocument { XmlResolver = null };

	public static bool load;
	public static WWW file;

	public bool setXml(string content)
	{
		// Content that does not begin with an XML declaration is rejected, and the previously
		// loaded document stays in place.
		if (isXml(content))
		{
			xml.LoadXml(content);
			return true;
		}
		else
			return false;
	}

	public void deleteXml()
	{
		file = null;
	}

	public IEnumerator loadXml(string path)
	{
		file = new WWW(path);
		// The coroutine waits here until the download finishes, then decrypts the text before
		// parsing it.
		yield return file;
		setXml(Crypt.Decrypt(file.text));
	}

	private bool isXml(string data)
	{
		if (data != null && data.StartsWith("<?xml", System.StringComparison.Ordinal))
			return true;
		else
			return false;
	}

	public string getValue(string path)
	{
		// An empty OuterXml means nothing has been loaded yet, so null is returned without running
		// the query.
		if (xml.OuterXml == "") return null;
		XmlNode node = xml.SelectSingleNode(path);
		return node.InnerText;
	}

	public string getAttributes(string path, string atrName)
	{
		if (xml.OuterXml == "") return null;
		XmlNode node = xml.SelectSingleNode(path);
		return node.Attributes[atrName].Value;
	}

	public void setValue(string path, string value)
	{
		if (xml.OuterXml != "")
		{
			XmlNode node = xml.SelectSingleNode(path);
			node.InnerText = value;
		}
	}

	public string getXmlText()
	{
		return xml.OuterXml;
	}

	public void Save(string path)
	{
		System.IO.File.WriteAllLines(path, new string[] { Crypt.Encrypt(xml.OuterXml) });
	}

	public void createXml()
	{

	}
}
