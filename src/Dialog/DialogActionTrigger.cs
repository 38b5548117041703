/*
 * Does its whole work in one Update. A dialog with the target id is enabled or disabled; if there
 * is none, a group with that id, found by a depth-first search from the controller's main group,
 * is enabled or disabled instead. If neither is found, only done is called.
 */
using System.Xml;

// Enables or disables the dialog or group of its id.
public class DialogActionTrigger : IDialogAction
{
	private string targetId;
	private bool enable;
	private bool evaluate;

	public override void Read(XmlElement element)
	{
		base.Read(element);
		targetId = element.GetAttribute("id");
		enable = Saga.Utils.Convert.toBool(element.GetAttribute("enable"), true);
		evaluate = Saga.Utils.Convert.toBool(element.GetAttribute("evaluate"), false);
	}

	public override void Update(float dt)
	{
		DialogController controller = dialog.controller;
		Dialog target = controller.findDialogById(targetId);
		// The group search runs only when no dialog has the id, so a dialog wins over a group with
		// the same id.
		Group group = target == null ? findGroup(controller.mainGroup) : null;
		if(target != null && enable)
		{
			controller.enableDialog(target, evaluate);
		}
		else if(target != null)
		{
			controller.disableDialog(target);
		}
		else if(group != null && enable)
		{
			controller.enableGroup(group);
		}
		else if(group != null)
		{
			controller.disableGroup(group);
		}
		done();
	}

	private Group findGroup(Group group)
	{
		if(group == null || group.id == targetId)
		{
			return group;
		}
		foreach(Container item in group.containers)
		{
			Group found = item is Group ? findGroup(item as Group) : null;
			if(found != null)
			{
				return found;
			}
		}
		return null;
	}
}
