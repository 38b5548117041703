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

namespace Saga.Database.Entities
{
	public class Action
	{
		public Duration Duration { get; set; }
		public SkillEffects Effect { get; set; }
		public SkillPower Power { get; set; }
		public SkillStats Stats { get; set; }
		public SkillSubTypes SubType { get; set; }
		public SkillTypes Type { get; set; }
	}
}
