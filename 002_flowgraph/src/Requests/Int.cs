public class Int
{
	public Int(int value) { }
	public int val { get; set; }
}
