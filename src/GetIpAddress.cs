/*
 * Fetches a fixed IP-echo page synchronously and cuts the address out of the returned text.
 */
using UnityEngine;
using System.Net;
using System.IO;

public class GetIpAddress : MonoBehaviour {

	private IPHostEntry ipHostEntry;
	private IPAddress[] addresses;

	void Start ()
	{
	}

	public string GetIpAdd () 
	{
		string uri = "http://checkip.dyndns.org";

		System.Net.WebRequest webRequest = System.Net.WebRequest.Create(uri);
		using System.Net.WebResponse resp = webRequest.GetResponse();
		using System.IO.StreamReader sr = new System.IO.StreamReader(resp.GetResponseStream());

		string ipResponse =  sr.ReadToEnd().Trim();
		string [] colonParts = ipResponse.Split(new char[]{':'});
		string afterColon = colonParts[1].Substring(1);
		string [] tagParts = afterColon.Split(new char[]{'<'});
		string ip = tagParts[0];

		return ip;
	}
}
