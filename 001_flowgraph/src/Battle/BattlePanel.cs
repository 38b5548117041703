using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using ALTEVEL;
using Saga.Common;
using Saga.Common.AI;
using Saga.Database;
using Saga.Database.Entities;
using Saga.Security;
using com.shephertz.app42.paas.sdk.csharp.customcode;

public class BattlePanel : MonoBehaviour
{
	public void setAutofightValue(bool value) { }
	public void setControlState(BattlePanel.BattlePanelControls control, bool enable, bool visible) { }
	public void showVictory(System.Action onFinished) { }
	public enum BattlePanelControls { SKILLS, SKILLS_KEY }
}
