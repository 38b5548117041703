/*
 * Base for dialog actions: Read takes probability with 1.0 as its fallback, and subclasses call
 * done to tell the dialog's controller that they finished.
 */
using System.Xml;

public abstract class IDialogAction
{
	public Dialog dialog { get; set; }
	public float probability { get; private set; }

	public virtual void Read(XmlElement element)
	{
		probability = Saga.Utils.Convert.toFloat(element.GetAttribute("probability"), 1.0f);
	}

	public virtual void Start()
	{
	}

	public virtual void Update(float dt)
	{
	}

	protected void done()
	{
		dialog.controller.OnDialogActionDone(this);
	}
}
