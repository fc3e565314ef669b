/*
 * Downloads a URL with Unity's WWW in a coroutine hosted by the caller's MonoBehaviour, parses the
 * body as XML and hands the outcome to a callback kept in an instance field, so the callback
 * stored when a request ends is the one called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class HTTPXMLDataLoader {

	public delegate void OnLoadComplete(HTTPXMLDataLoaderResult textAsset);
	
	protected OnLoadComplete onLoadComplete;
	
	public HTTPXMLDataLoader(){
		
	}
	
	public void Load(MonoBehaviour mono, string url, OnLoadComplete onLoadComplete = null){
		this.onLoadComplete = onLoadComplete;
		mono.StartCoroutine(StartHTTPRequest(url));
	}
	
	protected IEnumerator StartHTTPRequest(string url){
		
		onLoadComplete = this.onLoadComplete;
		
		WWW www = new WWW(url);
		yield return www;
		OnCompleteRequest(www);
		Debug.Log("HttpDataLoader Complete / done:"+ www.isDone + ", error:"+www.error);
	}
	
	protected void OnCompleteRequest(WWW www){
		
		HTTPXMLDataLoaderResult result = new HTTPXMLDataLoaderResult();
		result.complete = (www.error == null);
		
		if(result.complete){
			result.data = www.text;
			XmlDocument document = new XmlDocument();
			// With no resolver, the parser does not fetch DTDs or entities the body points to.
			document.XmlResolver = null;
			try{
				document.LoadXml(www.text);
				result.xml = document;
			}catch(XmlException){
				// Data keeps the raw text while xml stays null.
				result.complete = false;
			}
		}
		
		if(onLoadComplete != null)onLoadComplete(result);
	}
}

public class HTTPXMLDataLoaderResult {
	public bool complete;
	public string data;
	public XmlDocument xml;
	
	public HTTPXMLDataLoaderResult(){
		
	}
}
