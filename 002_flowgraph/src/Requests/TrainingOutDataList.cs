public class TrainingOutDataList
{
	public TrainingOutDataList() { }
}
