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

namespace Saga.Common
{
	[System.Flags]
	public enum SkillPerformFlag { CRITICAL = 1, BLOCKED = 2, RESISTED = 4, CONDITION_FAILED = 8, EVADE = 16 }
}
