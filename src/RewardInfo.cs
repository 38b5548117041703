/*
 * Describes one reward entry mapped from JSON by the Db keys; the constructor leaves every
 * property at its default.
 */
using System.ComponentModel;
using UnityEngine;
using SimpleJSON;
using Saga.Database;		
using Saga.Common;
using Saga.Database.Utils;
using Saga.Security;

[TypeConverter (typeof(JSONClassConverter<RewardInfo>))]
public class RewardInfo : DbBase
{
	public RewardInfo ()
	{

	}

	/// <summary>
	/// Unlike the other fields, the item id is held as a SafeString rather than a plain string.
	/// </summary>
	[Db("iid")]
	public SafeString itemId{get;set;}
	
	[Db("icon")]
	public string icon{get;set;}
	
	[Db("name")]
	public string name{get;set;}
	
	[Db("count")]
	public int count{get;set;}
	
	[Db("desc")]
	public string description{get;set;}
	
	[Db("rarity")]
	public Rarity rarity{get;set;}
	
	[Db("type")]
	public RewardItemType type{get;set;}
}
