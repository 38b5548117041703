/*
 * Update adds dt to the time counted since Start and calls done once the total reaches time; with
 * a time of 0, the first Update finishes.
 */
using System.Xml;

// Waits its time (seconds) before the next action.
public class DialogActionDelay : IDialogAction
{
	private float time;
	private float elapsed;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		time = Saga.Utils.Convert.toFloat(element.GetAttribute("time"), 0.0f);
	}

	public override void Start()
	{
		elapsed = 0.0f;
	}

	public override void Update(float dt)
	{
		elapsed += dt;
		if(elapsed >= time)
		{
			done();
		}
	}
}
