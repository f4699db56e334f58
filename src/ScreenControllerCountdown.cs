/*
 * Runs a pre-game countdown while the game is paused and sound effects are off. Activation resets
 * scale and alpha and calls ScaleReset, which shows each number at _scaleMax; every update shrinks
 * it by 0.15 until it is back at its original scale, and ScaleReset then moves on to the next
 * number. After the last number both countdown images grow by 1 and fade by 0.15 per update before
 * the PlayGame link is followed, and deactivation unpauses and re-enables effects unless sound is
 * muted.
 */
using LitJson;
using UnityEngine;

public class ScreenControllerCountdown : ScreenBase
{
	public GUIEd_Object _blackout;
	public GUIEd_Object _countdown;
	public GUIEd_Object _countdownFull;

	private Transform _countdownTransform;
	private Transform _countdownFullTransform;
	private int _counter;
	public int _counterMax = 4;

	public float _scaleTo;
	public float _scaleMax = 3f;
	private float _scaleShrink = 0.15f;
	private float _scaleEnlarge = 1f;
	private bool _scaleStart;
	private bool _scaleEnd;
	private Vector3 _originalScale;

    protected override void OnScreenActivatedInherited(JsonData locationData, string link, JsonData linkData)
	{
		if (GameController._pInstance == null) { return; }
		GameController._pInstance._pPaused = true;
		//make sure no sounds are playing cos' the buffering of _countdownFull is intentionally triggering weird SFX
		if(SFXTriggerManager.Instance)
			SFXTriggerManager.Instance._pSFXEnabled = false;

		_countdownTransform = _countdown.transform;
		_countdownFullTransform = _countdownFull.transform.FindChild("image anchor");
		_countdownTransform.localScale = new Vector3( 1, 1, _countdownTransform.localScale.z );
		_countdownFullTransform.localScale = new Vector3( 1, 1, _countdownTransform.localScale.z );
		// Each number shrinks back to this scale.
		_originalScale = _countdownTransform.localScale;

		// With _counterMax 4 the first ScaleReset drops the counter to 3, so 3, 2 and 1 are shown
		// and the fourth call, at 0, starts the end phase.
		_counter = _counterMax;
		_scaleStart = false;
		_scaleEnd = false;
		ScaleReset();
		AlphaReset();
	}

    protected override void OnScreenDeactivatedInherited()
	{
		if (GameController._pInstance == null)
			return;
		GameController._pInstance._pPaused = false;
		if( SFXTriggerManager.Instance && SoundManager.Instance != null)
			SFXTriggerManager.Instance._pSFXEnabled = !SoundManager.IsMuted();
	}

    protected override void OnInitialiseInherited()
	{
	}

    protected override void OnUpdateInherited()
	{
		// Steps are per update, not per second: starting from 3, the number gets back to the
		// original scale of 1 after about 15 updates.
		if( _scaleStart )
		{
			_countdownTransform.localScale = new Vector3( _scaleTo, _scaleTo, _countdownTransform.localScale.z );
			_scaleTo -= _scaleShrink;
			_countdown.Refresh( false );
			if( _countdownTransform.localScale.x <= _originalScale.x )
				ScaleReset();
		}

		if( _scaleEnd )
		{
			_countdownTransform.localScale = new Vector3( _scaleTo, _scaleTo, _countdownTransform.localScale.z );
			_countdownFullTransform.localScale = new Vector3( _scaleTo, _scaleTo, _countdownFullTransform.localScale.z );
			_scaleTo += _scaleEnlarge;
			_countdown.alphaInShader -= _scaleShrink;
			_countdownFull.alphaInShader -= _scaleShrink;
			_countdown.Refresh( false );
			_countdownFull.Refresh( false );
			// Starting from 1, the scale reaches 14 on the 14th update, when _scaleTo becomes 15;
			// alpha has already reached zero about halfway through.
			if( _scaleTo >= 15f )
			{
				_scaleEnd = false;
				FollowLink( "PlayGame" );
			}
		}
	}

    protected override void OnFindGuiObjects()
	{
	}


	private void ScaleReset()
	{
		--_counter;
		if(_counter < 1)
		{
			_scaleTo = 1;
			_scaleStart = false;
			_scaleEnd = true;
		}
		else
		{
            SetTextOnObject(_countdown, _counter.ToString());
			_scaleTo = _scaleMax;
			_scaleStart = true;
		}
	}

	private void AlphaReset()
	{
		_countdown.alphaInShader = 1;
		_countdownFull.alphaInShader = 1;
	}
}
