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

public enum UserPrefsKey { CURRENT_QUEST, key_gems_purchase_count, key_first_purchase_for_gems_after_buy_gems, key_did_purchase_gems_this_level, key_last_balance_update, key_did_login_last, key_google_user_id }
