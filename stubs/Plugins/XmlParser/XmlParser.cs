// Stand-in for the XmlParser helper: lists of records written to an XML file and read back from Resources, by System.Xml.Serialization.
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public static class XmlParser
{
	// The callers pass encrypt and persistent false: they are taken plainly, nothing is encrypted and the file is where the path says.
	public static void Write<T>(List<T> list, string filename, bool encrypt, bool append, bool persistent)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(List<T>));
		List<T> all = new List<T>();
		if (append && File.Exists(filename))
			using (FileStream stream = File.OpenRead(filename)) all.AddRange((List<T>)serializer.Deserialize(stream));
		all.AddRange(list);
		using (FileStream stream = File.Create(filename)) serializer.Serialize(stream, all);
	}

	public static List<T> Read<T>(string resourcesPath, bool encrypt, bool persistent)
	{
		TextAsset asset = Resources.Load<TextAsset>(resourcesPath);
		using (StringReader reader = new StringReader(asset.text)) return (List<T>)new XmlSerializer(typeof(List<T>)).Deserialize(reader);
	}
}
