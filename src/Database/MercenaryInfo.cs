/*
 * A unit entry that adds the mercenary's name, catch phrase id and price range, read and written
 * as a JSON object.
 */
using System.ComponentModel;
using Saga.Database;

[TypeConverter(typeof(JSONClassConverter<MercenaryInfo>))]
public class MercenaryInfo : UnitInfo
{
	[Db("name")]
	public string Name { get; set; }

	[Db("phrase")]
	public string catchPhraseId { get; set; }

	[Db("price")]
	public int unitPrice { get; set; }

	[Db("priceMax")]
	public int unitPriceMax { get; set; }
}
