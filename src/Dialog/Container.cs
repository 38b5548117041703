/*
 * Base for dialog containers: Read keeps the controller and reads id and active from the XML
 * element, passing true as the fallback for active. OnEnable and OnDisable do nothing here.
 */
using System.Xml;

public class Container
{
	public bool active { get; set; }
	public DialogController controller { get; private set; }
	public string id { get; private set; }

	public virtual void Read(XmlElement element, DialogController controller)
	{
		this.controller = controller;
		id = element.GetAttribute("id");
		active = Saga.Utils.Convert.toBool(element.GetAttribute("active"), true);
	}

	public virtual void OnEnable()
	{
	}

	public virtual void OnDisable()
	{
	}
}
