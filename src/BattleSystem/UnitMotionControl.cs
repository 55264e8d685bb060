/*
 * Animates one battle unit's sprite with DOTween: idle breathing, hit shake, heal pulse, avoid and
 * parry nudges, death and revive, plus looping color tints and particles for numbered ailments.
 * Start caches the sprite's resting position, scale, sorting order and material and finds the
 * BattleView; DefaultPostion and EndAilment restore from that cache. Reaction durations go through
 * BV.SetMove and are compared with BV.miniWait to decide whether anything is tweened. The isShake
 * flag makes PlayAilment and StopAilment wait until a reaction ends in EndColor, and isMove keeps
 * HeelMotion, Death and Revive suspended until their tweens finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using CoreSystem;

namespace BattleSystem
{
	public class UnitMotionControl : UnityEngine.MonoBehaviour
	{
		/// <summary>
		/// The other methods read BV, normal and the cached transform values, so they depend on
		/// this having run first.
		/// </summary>
		private void Start()
		{
			this.vec3 = base.transform.localPosition;
			this.scale = base.transform.localScale;
			this.oderInLayer = base.GetComponent<SpriteRenderer>().sortingOrder;
			this.normal = base.GetComponent<SpriteRenderer>().material;
			this.BV = GameObject.Find("CanvasUi").GetComponent<BattleView>();
			// White is the SpriteRenderer color that shows the sprite untinted, and every reset
			// writes it back.
			this.normalColor = new Color(1f, 1f, 1f);
		}

		public void DefaultPostion()
		{
			base.transform.localPosition = this.vec3;
			base.transform.localScale = this.scale;
			base.GetComponent<SpriteRenderer>().sortingOrder = this.oderInLayer;
			base.GetComponent<SpriteRenderer>().color = this.normalColor;
		}

		public void Idle()
		{
			// Passing true completes and removes the transform's running tweens first, so repeated
			// Idle calls do not stack breathing loops.
			DG.Tweening.ShortcutExtensions.DOKill(base.transform, true);
			// The scale yoyos forever between the current scale and (1.01, 1.02, 1), with a random
			// 3 to 3.5 s half-cycle and up to 0.25 s random delay, so several units do not pulse
			// in step.
			TweenSettingsExtensions.SetLoops<Tweener>(DG.Tweening.ShortcutExtensions.DOScale(base.transform, new Vector3(1.01f, 1.02f, 1f), UnityEngine.Random.Range(3f, 3.5f)).SetDelay(UnityEngine.Random.Range(0f, 0.25f)), -1, LoopType.Yoyo);
			// SetRelative makes 0.001 an offset added to the current Y rather than an absolute Y.
			TweenSettingsExtensions.SetRelative<Tweener>(TweenSettingsExtensions.SetLoops<Tweener>(DG.Tweening.ShortcutExtensions.DOMoveY(base.transform, 0.001f, UnityEngine.Random.Range(4f, 4.5f), false).SetDelay(UnityEngine.Random.Range(0f, 0.25f)), -1, LoopType.Yoyo));
			// The DOKill above only touched the transform, so each ailment with a positive count
			// here starts its own color loop on the renderer.
			for (int i = 0; i < this.ailment.Count; i++)
			{
				if (this.ailment[i] > 0)
				{
					this.PlayAilmentColor(i);
				}
			}
		}

		/// <summary>
		/// vector selects the shake axes: 0 gives (magnitude, magnitude, 1), 1 gives Y only and 2
		/// gives X only; with magnitude 0.3 and vector 2 the strength is (0.3, 0, 1). Any other
		/// value leaves strength at zero.
		/// </summary>
		public void ShakeMotion(float duration, float magnitude, int vector)
		{
			this.isShake = true;
			// The duration passes through BV.SetMove first; when the returned time is not above
			// BV.miniWait, nothing is tweened and isShake is cleared at once.
			duration = this.BV.SetMove(duration, false);
			Vector3 strength = Vector3.zero;
			switch (vector)
			{
			case 0:
				strength = new Vector3(magnitude, magnitude, 1f);
				break;
			case 1:
				strength = new Vector3(0f, magnitude, 1f);
				break;
			case 2:
				strength = new Vector3(magnitude, 0f, 1f);
				break;
			}
			if (duration > this.BV.miniWait)
			{
				// Vibrato 60, randomness 60 and fade-out; when the shake ends, EndColor stops the
				// red flash below and clears isShake.
				TweenSettingsExtensions.OnComplete<Tweener>(DG.Tweening.ShortcutExtensions.DOShakePosition(base.transform, duration, strength, 60, 60f, false, true).SetEase(Ease.Linear), delegate()
				{
					this.EndColor();
				});
				// A 0.1 s red yoyo with infinite loops, so only EndColor's DOKill on the renderer
				// ends it.
				TweenSettingsExtensions.SetLoops<Tweener>(ShortcutExtensions43.DOColor(base.GetComponent<SpriteRenderer>(), new Color(0.5f, 0f, 0f), 0.1f), -1, LoopType.Yoyo);
			}
			else
			{
				this.isShake = false;
			}
		}

		/// <summary>
		/// Callers can yield on this coroutine; when BV.waitTime is not above miniWait it returns
		/// at once without animating.
		/// </summary>
		public IEnumerator HeelMotion()
		{
			this.isMove = true;
			if (this.BV.waitTime > this.BV.miniWait)
			{
				// The green tint loops until the sequence's final callback calls EndColor.
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0f, 0.5f, 0f), this.BV.SetMove(0.05f, false)), -1, LoopType.Yoyo);
				Sequence sequence = DOTween.Sequence();
				// Each pass appends four 0.1 s steps, every one an Append followed by a Join so X
				// and Y move together: X 0.95 with Y 1.05, both back to 1, Y 0.95 with X 1.05,
				// both back to 1. Eight passes give 3.2 s, and these durations are not passed
				// through SetMove.
				for (int i = 0; i < 8; i++)
				{
					TweenSettingsExtensions.Join(TweenSettingsExtensions.Append(TweenSettingsExtensions.Join(TweenSettingsExtensions.Append(TweenSettingsExtensions.Join(TweenSettingsExtensions.Append(TweenSettingsExtensions.Join(TweenSettingsExtensions.Append(sequence, TweenSettingsExtensions.SetEase<Tweener>(ShortcutExtensions.DOScaleX(base.transform, 0.95f, 0.1f), Ease.Linear)), TweenSettingsExtensions.SetEase<Tweener>(ShortcutExtensions.DOScaleY(base.transform, 1.05f, 0.1f), Ease.Linear)), TweenSettingsExtensions.SetEase<Tweener>(ShortcutExtensions.DOScaleY(base.transform, 1f, 0.1f), Ease.Linear)), TweenSettingsExtensions.SetEase<Tweener>(ShortcutExtensions.DOScaleX(base.transform, 1f, 0.1f), Ease.Linear)), TweenSettingsExtensions.SetEase<Tweener>(ShortcutExtensions.DOScaleY(base.transform, 0.95f, 0.1f), Ease.Linear)), TweenSettingsExtensions.SetEase<Tweener>(ShortcutExtensions.DOScaleX(base.transform, 1.05f, 0.1f), Ease.Linear)), TweenSettingsExtensions.SetEase<Tweener>(ShortcutExtensions.DOScaleY(base.transform, 1f, 0.1f), Ease.Linear)), TweenSettingsExtensions.SetEase<Tweener>(ShortcutExtensions.DOScaleX(base.transform, 1f, 0.1f), Ease.Linear));
				}
				// Runs after all 32 steps; clearing isMove releases the wait loop below.
				TweenSettingsExtensions.AppendCallback(sequence, delegate()
				{
					this.EndColor();
					this.isMove = false;
				});
				while (this.isMove)
				{
					yield return 0;
				}
			}
			yield break;
		}

		/// <summary>
		/// Punches the position 0.5 along X with vibrato 10 and elasticity 1, then EndColor clears
		/// isShake.
		/// </summary>
		public void AvoidMotion()
		{
			this.isShake = true;
			float time = this.BV.SetMove(1f, true);
			if (time > this.BV.miniWait)
			{
				TweenSettingsExtensions.OnComplete<Tweener>(DG.Tweening.ShortcutExtensions.DOPunchPosition(base.transform, new Vector3(0.5f, 0f, 0f), time, 10, 1f, false).SetEase(Ease.OutQuad), delegate()
				{
					this.EndColor();
				});
			}
		}

		public void ParryingMotion()
		{
			this.isShake = true;
			float time = this.BV.SetMove(1f, true);
			// Needs a parent with UnitControl: divi 0 moves +0.15 on X, any other divi moves
			// -0.15, relative to the current X.
			float x = (base.transform.parent.gameObject.GetComponent<UnitControl>().divi == 0) ? 0.15f : -0.15f;
			if (time > this.BV.miniWait)
			{
				TweenSettingsExtensions.OnComplete<Tweener>(TweenSettingsExtensions.SetRelative<Tweener>(DG.Tweening.ShortcutExtensions.DOMoveX(base.transform, x, time, false)).SetEase(Ease.OutQuad), delegate()
				{
					this.EndColor();
				});
			}
		}

		/// <summary>
		/// isAilment[n] keeps a second particle from being spawned for the same index, and a null
		/// prefab means that index has no particle.
		/// </summary>
		private void SetParticle(int n)
		{
			if (!(this.ailmentPrefab[n] == null) && !this.isAilment[n])
			{
				this.isAilment[n] = true;
				this.particle[n] = GameObject.Instantiate<GameObject>(this.ailmentPrefab[n]);
				this.particle[n].transform.SetParent(base.gameObject.transform);
				// The particle is parented to the sprite and sits 1.5 local units above its pivot.
				this.particle[n].transform.localPosition = new Vector3(0f, 1.5f, 0f);
				this.particle[n].transform.localScale = new Vector3(1f, 1f, 1f);
				// The order index is divi * 6 + unit; for divi 1 and unit 2 that is 8.
				UnitControl.SetSortingOrder(base.transform.parent.GetComponent<UnitControl>().divi * 6 + base.transform.parent.GetComponent<UnitControl>().unit, this.particle[n]);
			}
		}

		/// <summary>
		/// Assigns only when the material differs, so repeated ailment starts do not reassign the
		/// same one.
		/// </summary>
		private void ChangeMaterial(Material mat)
		{
			if (base.GetComponent<SpriteRenderer>().material != mat)
			{
				base.GetComponent<SpriteRenderer>().material = mat;
			}
		}

		/// <summary>
		/// If particle[n] is null, isAilment[n] is left unchanged.
		/// </summary>
		public IEnumerator StopAilment(int n)
		{
			while (this.isShake)
			{
				yield return null;
			}
			if (this.particle[n] != null)
			{
				this.particle[n].GetComponent<ParticleSystem>().Stop();
				GameObject.Destroy(this.particle[n]);
				this.isAilment[n] = false;
			}
			yield break;
		}

		/// <summary>
		/// The same index-to-color table as PlayAilment, without waiting or particles: index 3 uses
		/// the nega material, 11 only sets its flag, and 0 or any index above 11 does nothing. Both
		/// tables must be edited together.
		/// </summary>
		private void PlayAilmentColor(int n)
		{
			switch (n)
			{
			case 1:
				ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.07843137f, 0.5019608f, 0.14901961f), 1f), -1, LoopType.Yoyo);
				break;
			case 2:
				ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.6117647f, 0.5686275f, 0.07450981f), 1f), -1, LoopType.Yoyo);
				break;
			case 3:
				ChangeMaterial(this.nega);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.15686275f, 1f, 0.9411765f), 1f), -1, LoopType.Yoyo);
				break;
			case 4:
				ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.6392157f, 0.44705883f, 0.6392157f), 1f), -1, LoopType.Yoyo);
				break;
			case 5:
				ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.7294118f, 0.7294118f, 0.7294118f), 1f), -1, LoopType.Yoyo);
				break;
			case 6:
				ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.5019608f, 0.3764706f, 0.3764706f), 1f), -1, LoopType.Yoyo);
				break;
			case 7:
				ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.5019608f, 0.2509804f, 0.2509804f), 1f), -1, LoopType.Yoyo);
				break;
			case 8:
				ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.5019608f, 0.36078432f, 0.2509804f), 1f), -1, LoopType.Yoyo);
				break;
			case 9:
				ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.2509804f, 0.5019608f, 0.2509804f), 1f), -1, LoopType.Yoyo);
				break;
			case 10:
				ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.2509804f, 0.5019608f, 0.5019608f), 1f), -1, LoopType.Yoyo);
				break;
			case 11:
				this.isAilment[n] = true;
				break;
			}
		}

		/// <summary>
		/// Waiting out isShake matters because EndColor kills every renderer tween, which would
		/// also remove a tint started during the reaction.
		/// </summary>
		public IEnumerator PlayAilment(int n)
		{
			while (this.isShake)
			{
				yield return null;
			}
			// BV.particle gates only the particle; the color tint starts either way.
			if (this.BV.particle)
			{
				this.SetParticle(n);
			}
			switch (n)
			{
			case 1:
				this.ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.07843137f, 0.5019608f, 0.14901961f), 1f), -1, LoopType.Yoyo);
				break;
			case 2:
				this.ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.6117647f, 0.5686275f, 0.07450981f), 1f), -1, LoopType.Yoyo);
				break;
			case 3:
				this.ChangeMaterial(this.nega);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.15686275f, 1f, 0.9411765f), 1f), -1, LoopType.Yoyo);
				break;
			case 4:
				this.ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.6392157f, 0.44705883f, 0.6392157f), 1f), -1, LoopType.Yoyo);
				break;
			case 5:
				this.ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.7294118f, 0.7294118f, 0.7294118f), 1f), -1, LoopType.Yoyo);
				break;
			case 6:
				this.ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.5019608f, 0.3764706f, 0.3764706f), 1f), -1, LoopType.Yoyo);
				break;
			case 7:
				this.ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.5019608f, 0.2509804f, 0.2509804f), 1f), -1, LoopType.Yoyo);
				break;
			case 8:
				this.ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.5019608f, 0.36078432f, 0.2509804f), 1f), -1, LoopType.Yoyo);
				break;
			case 9:
				this.ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.2509804f, 0.5019608f, 0.2509804f), 1f), -1, LoopType.Yoyo);
				break;
			case 10:
				this.ChangeMaterial(this.normal);
				TweenSettingsExtensions.SetLoops<Tweener>(base.GetComponent<SpriteRenderer>().DOColor(new Color(0.2509804f, 0.5019608f, 0.5019608f), 1f), -1, LoopType.Yoyo);
				break;
			case 11:
				this.isAilment[n] = true;
				break;
			}
			yield break;
		}

		/// <summary>
		/// Removes every ailment particle and tint, then Idle starts tints again for indices whose
		/// count in ailment is still positive.
		/// </summary>
		public void EndAilment()
		{
			foreach (GameObject gameObject in this.particle)
			{
				if (gameObject != null)
				{
					gameObject.GetComponent<ParticleSystem>().Stop();
					GameObject.Destroy(gameObject);
				}
			}
			this.ChangeMaterial(this.normal);
			// Passing true completes the color tweens before removal, so the explicit white
			// assignment afterwards is what decides the final color.
			base.GetComponent<SpriteRenderer>().DOKill(true);
			base.GetComponent<SpriteRenderer>().color = this.normalColor;
			this.Idle();
		}

		/// <summary>
		/// Shared completion handler of the reactions; it kills all renderer tweens, ailment tints
		/// included.
		/// </summary>
		private void EndColor()
		{
			base.GetComponent<SpriteRenderer>().DOKill(true);
			base.GetComponent<SpriteRenderer>().color = this.normalColor;
			this.isShake = false;
		}

		/// <summary>
		/// The coroutine ends after the Y scale reaches zero, then hides the sprite object, which
		/// Revive turns back on.
		/// </summary>
		public IEnumerator Death(int no, float wait, string scream)
		{
			this.isMove = true;
			float time = this.BV.SetMove(wait, true);
			if (this.BV.particle)
			{
				base.transform.parent.GetComponent<UnitControl>().PlayEffect(1, 48, string.Empty, new int[]
				{
					no
				});
			}
			base.GetComponent<SpriteRenderer>().material = this.grayscale;
			SoundManager5.Instance.PlaySound(string.Empty, "se/SE0003_explosion_minimum", 0f);
			// Only the scale tween's OnComplete clears isMove; the joined shake uses infinite
			// restart loops.
			DOTween.Sequence().Append(DG.Tweening.ShortcutExtensions.DOScaleY(base.transform, 0f, time).SetEase(Ease.InExpo).OnComplete(delegate()
			{
				this.isMove = false;
			})).Join(DG.Tweening.ShortcutExtensions.DOShakePosition(base.transform, time, new Vector3(0.5f, 0f, 0f), 30, 30f, false, true).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart));
			while (this.isMove)
			{
				yield return 0;
			}
			base.GetComponent<SpriteRenderer>().gameObject.SetActive(false);
			yield break;
		}

		/// <summary>
		/// Re-enables the sprite and sets the normal material, then grows it back while shaking;
		/// the coroutine ends when the scale tween completes.
		/// </summary>
		public IEnumerator Revive(int no, float wait)
		{
			this.isMove = true;
			float time = this.BV.SetMove(wait, true);
			SoundManager5.Instance.PlaySound(string.Empty, "se/SE0342_light.magic08", 0f);
			base.GetComponent<SpriteRenderer>().material = this.normal;
			if (this.BV.particle)
			{
				base.transform.parent.GetComponent<UnitControl>().PlayEffect(1, 26, string.Empty, new int[]
				{
					no
				});
			}
			base.GetComponent<SpriteRenderer>().gameObject.SetActive(true);
			// From makes the Y scale start at 0 and end at the value the transform had when this
			// tween was created.
			DOTween.Sequence().Append(DG.Tweening.ShortcutExtensions.DOScaleY(base.transform, 0f, time).From<Tweener>().SetEase(Ease.OutExpo).OnComplete(delegate()
			{
				this.isMove = false;
			})).Join(DG.Tweening.ShortcutExtensions.DOShakePosition(base.transform, time, new Vector3(0.5f, 0f, 0f), 30, 30f, false, true).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo));
			while (this.isMove)
			{
				yield return 0;
			}
			yield break;
		}

		/// <summary>
		/// Per-index flag set by SetParticle, and by index 11 in the tables, that blocks spawning a
		/// duplicate particle.
		/// </summary>
		public bool[] isAilment = new bool[12];

		/// <summary>
		/// Live particle instance per ailment index, null where none is spawned.
		/// </summary>
		public GameObject[] particle = new GameObject[12];

		public List<GameObject> ailmentPrefab;

		/// <summary>
		/// Per-ailment counts read by Idle; any value above zero reapplies that index's tint.
		/// </summary>
		[HideInInspector]
		public List<int> ailment = HDDataSetDef.SetInitialize<int>(12, 0);

		/// <summary>
		/// Applied by Death; Revive and the resets put back the cached normal material.
		/// </summary>
		public Material grayscale;

		/// <summary>
		/// Used only by ailment index 3.
		/// </summary>
		public Material nega;

		private Vector3 vec3;

		private Vector3 scale;

		private int oderInLayer;

		private Color normalColor;

		private Material normal;

		private BattleView BV;

		/// <summary>
		/// Set by ShakeMotion, AvoidMotion and ParryingMotion, cleared by EndColor.
		/// </summary>
		private bool isShake;

		/// <summary>
		/// Set at the start of HeelMotion, Death and Revive and cleared by their tween callbacks,
		/// ending each coroutine's wait loop.
		/// </summary>
		private bool isMove;
	}
}
