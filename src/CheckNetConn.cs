/*
 * Keeps a static reference to the live component and, each time it is enabled, requests a fixed
 * web page in a coroutine to set isConnected from whether that request failed. A blocking
 * alternative reads the first 80 characters of the same page and looks for a fixed marker string.
 */
using System.Net;
using System.IO;
using UnityEngine;
using System.Collections;

public class CheckNetConn : MonoBehaviour
{
	public static CheckNetConn instance;
	public bool isConnected;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		StartCoroutine (checkInternetConnection ());
	}

	/// <summary>
	/// Returns the first 80 characters of the body for a 2xx status, and an empty string for other
	/// statuses or for any exception while getting or reading the response. Callers can therefore
	/// treat "" as offline.
	/// </summary>
	public string GetHtmlFromUri(string resource)
	{
		string html = string.Empty;
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);
		try
		{
			using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
			{
				bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
				if (isSuccess)
				{
					using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
					{
						//We are limiting the array to 80 so we don't have
						//to parse the entire html document
						char[] cs = new char[80];
						reader.Read(cs, 0, cs.Length);
						foreach (char ch in cs)
						{
							html += ch;
						}
					}
				}
			}
		}
		catch
		{
			return "";
		}
		return html;
	}

	/// <summary>
	/// Blocks the calling thread on the web request. It is true only when the 80-character prefix
	/// contains the marker.
	/// </summary>
	public bool CheckNet()
	{
		string newHtml = GetHtmlFromUri("https://www.apple.com");
		if (newHtml == "")
		{
			return false;
		}
		else if (!newHtml.Contains("schema.org/WebPage"))
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	/// <summary>
	/// Runs once per enable. Until it finishes, isConnected keeps its previous value, which is
	/// false on a fresh component.
	/// </summary>
	IEnumerator checkInternetConnection()
	{
		WWW www = new WWW("https://www.apple.com");
		yield return www;
		if (www.error != null) {
			isConnected = false;
		} else {
			isConnected = true;
		}
	}
}
