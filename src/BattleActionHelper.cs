/*
 * Shows one floating battle-result popup. initWithActionAndFlag picks an icon sprite and a number
 * from the action and its perform flags, and resets the timer. FixedUpdate then fades the text and
 * icon in and out over `time` seconds and deactivates the object when the fade ends. Critical hits
 * change only the text size and colour. Blocked, resisted, condition-failed and evaded results
 * override the stat-based icons, and they are checked in that order.
 */
using UnityEngine;
using Saga.Common;
using Saga.Database.Entities;
using TMPro;

public class BattleActionHelper : MonoBehaviour {
	public TextMeshPro textMesh;
	public SpriteRenderer spriteRenderer;

	Color actualColor0;
	Color actualColor1;

	float elapsed;
	public float time = 1.0f;

	/// <summary>
	/// Builds the number shown beside the icon. For ratio powers it ignores `value` and uses the
	/// power's fixedValue as a percentage: plus for SELF/TEAM effects, minus otherwise. For
	/// example, 0.25 on an enemy gives "-25%". For other powers it shows the rounded magnitude of
	/// `value` with no sign, so -12.6 gives "13". Anything that rounds to zero gives an empty
	/// string, so no "0" is drawn.
	/// </summary>
	string powerToString(SkillPower power, float value, SkillEffects effect) {
		if(power.isRatio) {
			int ratioValue = Mathf.RoundToInt(power.fixedValue * 100);
			if(effect == SkillEffects.SELF || effect == SkillEffects.TEAM) {
				return ratioValue == 0 ? string.Empty : "+" + ratioValue.ToString() + "%";
			}
			else {
				return ratioValue == 0 ? string.Empty : "-" + ratioValue.ToString() + "%";
			}
		}
		
		int fixedValue = Mathf.RoundToInt(Mathf.Abs(value));
		return fixedValue == 0 ? string.Empty : fixedValue.ToString();
	}

	public void initWithActionAndFlag(Action action, float value, SkillPerformFlag flag, SpriteManager manager) {
		// The critical flag is tested on its own, so a critical hit that is also blocked still
		// shows the block icon, drawn larger and in orange.
		if((flag & SkillPerformFlag.CRITICAL) != 0) {
			textMesh.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
			textMesh.color = new Color32(255, 128, 0, 255);
		}
		else {
			textMesh.transform.localScale = Vector3.one;
			textMesh.color = new Color32(255, 255, 255, 255);
		}

		// Only the first of these flags that is set decides the icon. Any later flags are ignored.
		if((flag & SkillPerformFlag.BLOCKED) != 0) {
			spriteRenderer.sprite = manager.findSpriteByName("block.png");
			textMesh.text = powerToString(action.Power, value, action.Effect);

			SoundManager.sharedManager.sfx.playSound(SoundLayers.BATTLE, "battle_blocked", 1f);
		}
		else if((flag & SkillPerformFlag.RESISTED) != 0) {
			if(action.SubType == SkillSubTypes.PHYSICAL) {
				spriteRenderer.sprite = manager.findSpriteByName("resist-physical.png");
			}
			else {
				spriteRenderer.sprite = manager.findSpriteByName("resist-elemental.png");
			}

			textMesh.text = string.Empty;
		}
		else if((flag & SkillPerformFlag.CONDITION_FAILED) != 0) {
			spriteRenderer.sprite = manager.findSpriteByName("no-proc.png");
			textMesh.text = string.Empty;
		}
		else if((flag & SkillPerformFlag.EVADE) != 0) {
			spriteRenderer.sprite = manager.findSpriteByName("evade.png");
			textMesh.text = string.Empty;
		}
		else {
			// When no special flag is set, the stat and target pick the icon: heal, power-up,
			// power-down or extra cooldown. Every other combination shows a number with no icon.
			if(action.Stats == Saga.Common.SkillStats.HP && (action.Effect == SkillEffects.SELF || action.Effect == SkillEffects.TEAM)) {
				spriteRenderer.sprite = manager.findSpriteByName("heal.png");
				textMesh.text = powerToString(action.Power, value, action.Effect);
			}
			else if(action.Stats == Saga.Common.SkillStats.SPECIAL && (action.Effect == SkillEffects.SELF || action.Effect == SkillEffects.TEAM)) {
				spriteRenderer.sprite = manager.findSpriteByName("power-up.png");
				textMesh.text = powerToString(action.Power, value, action.Effect);
			}
			else if(action.Stats == Saga.Common.SkillStats.SPECIAL && (action.Effect == SkillEffects.ENEMY || action.Effect == SkillEffects.ENEMY_TEAM)) {
				spriteRenderer.sprite = manager.findSpriteByName("power-down.png");
				textMesh.text = powerToString(action.Power, value, action.Effect);
			}
			else if(action.Stats == SkillStats.COOLDOWN && (action.Effect == SkillEffects.SELF || action.Effect == SkillEffects.TEAM)) {
				spriteRenderer.sprite = manager.findSpriteByName("extra-cooldown.png");
				textMesh.text = powerToString(action.Power, value, action.Effect);
			}
			else {
				// Actions whose duration is DIE show neither an icon nor a number.
				if(action.Duration == Duration.DIE) {
					spriteRenderer.sprite = null;
					textMesh.text = string.Empty;
				}
				else {
					spriteRenderer.sprite = null;
					textMesh.text = powerToString(action.Power, value, action.Effect);
				}
			}
		}

		// Resetting elapsed restarts the fade. The scale set to zero here is not restored anywhere
		// in this class.
		elapsed = 0f;
		this.transform.localScale = Vector3.zero;
	}

	/// <summary>
	/// Alpha follows sin(pi * elapsed/time). It is 0 at the start, 1 at the halfway point and 0
	/// again at the end. With time 1.0 and elapsed 0.25, alpha is about 0.71.
	/// </summary>
	void FixedUpdate() {
		float ratio = Mathf.Clamp01(elapsed / time);
		float alpha = Mathf.Sin(Mathf.PI * ratio);

		Color32 c = this.textMesh.color;
		// Only the alpha channel is replaced, so the orange or white tint chosen at init survives
		// the fade.
		c.a = (byte)Mathf.RoundToInt(255 * alpha);
		this.textMesh.color = c;

		if(spriteRenderer.sprite != null) {
			spriteRenderer.color = new Color(1f, 1f, 1f, alpha);
		}

		elapsed += Time.fixedDeltaTime;

		if(elapsed > time) {
			elapsed = 0;
			gameObject.SetActive(false);
		}
	}
}
