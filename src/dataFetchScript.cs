/*
 * On start, requests this account's and game's ad codes through the DB object, keeping the pending
 * request.
 */
using UnityEngine;

class dataFetchScript : MonoBehaviour
{

	public string gameAbbrev, Account;

	private DB db;
	public WWW results;

	void Start ()
	{
		db = GameObject.Find ("DB").GetComponentInChildren<DB> ();
		results = db.GET ("http://www.adconfig.example/getdata/"+ Account + ".php?ID=" + gameAbbrev);

	}

}
