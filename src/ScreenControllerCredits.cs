/*
 * Credits screen that, when active, fades fadingElements in, holds them, fades them out and then
 * continues, timing each phase with Time.deltaTime in a small state machine. Fades set shader
 * alpha on each element's image and text data, and invert swaps the direction of both fades. When
 * inactive, the elements are shown at full alpha and the screen waits for a Continue signal.
 * Continue picks the PartnerFlow link for partner builds and the Continue link otherwise.
 */
using UnityEngine;
using LitJson;

public class ScreenControllerCredits : ScreenBase
{
    #region States

    private enum EState
    {
        FADE_IN,
        WAIT,
        FADE_OUT,
        NONE
    };
    private EState _state = EState.NONE;

    #endregion States

    public GUIEd_Object[] fadingElements;
    public float showTime = 4.0f;
    public float skipTime = 2.0f;
    public float fadeTime = 0.5f;

    public bool active = false;
    public bool invert = false;

    float _time = 0.0f;

    #region  Mono/level script interface

    protected override void OnScreenActivatedInherited(JsonData locationData, string link, JsonData linkData)
    {
        if (active)
        {
            SetFade(0.0f);
            _state = EState.FADE_IN;
            _time = 0.0f;
        }
        else
        {
            SetFade(1.0f);
        }
    }

    protected override void OnScreenDeactivatedInherited()
    {
    }

    protected override void OnInitialiseInherited()
    {
    }

    protected override void OnUpdateInherited()
    {

        if (!active) return;

        float fraction = 0.0f;

        switch (_state)
        {
            case EState.FADE_IN:
                _time += Time.deltaTime;

                // The fraction runs from 0 to 1 over fadeTime; with fadeTime 0.5, 0.25 seconds in
                // gives alpha 0.5.
                fraction = _time / fadeTime;

                if (invert)
                    fraction = 1.0f - fraction;

                SetFade(fraction);

                if (_time > fadeTime)
                {
                    // A showTime of zero or less skips both the hold and the fade-out.
                    if (showTime <= 0.0f)
                    {
                        Finish();
                    }
                    else
                    {
                        _state = EState.WAIT;
                        _time = 0.0f;
                    }
                }
                break;
            case EState.WAIT:
                _time += Time.deltaTime;

                if (_time > showTime)
                {
                    _state = EState.FADE_OUT;
                    _time = 0.0f;
                }
                else if (Input.anyKey && _time > skipTime)
                {
                    Finish();
                }
                break;
            case EState.FADE_OUT:
                _time += Time.deltaTime;

                fraction = _time / fadeTime;

                // The fade-out runs alpha from 1 down to 0, the reverse of the fade-in.
                if (!invert)
                    fraction = 1.0f - fraction;

                SetFade(fraction);


                if (_time > fadeTime)
                {
                    Finish();
                }

                break;
            case EState.NONE:

                break;
        }
    }

    protected override void OnFindGuiObjects()
    {

    }

    #endregion Mono/level script interface

    #region  PRIVATE FUNCTIONS

    void SetFade(float amount)
    {
        SetAlphaOnObjects(amount);
    }

    public void SetAlphaOnObjects(float a)
    {
        foreach (GUIEd_Object element in fadingElements)
        {
            if (element.imageData != null) element.imageData.alphaInShader = a;

            if (element.textData != null) element.textData.alphaInShader = a;
        }
    }


    void Finish()
    {
        // Setting NONE stops the update loop from running any phase again.
        _state = EState.NONE;
        Continue();
    }

    void OnSignal_Continue()
    {
        Continue();
    }

    void Continue()
    {
        if (!GameDefines.GlobalDefines._pIsPartnerVersion)
            FollowLink("Continue");
        else
            FollowLink("PartnerFlow");
    }

    #endregion PRIVATE FUNCTIONS


}
