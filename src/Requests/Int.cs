// An int in a table (DBInput's modes); written as a plain JSON number.
public class Int
{
	public Int(int value)
	{
		val = value;
	}

	public int val { get; set; }
}
