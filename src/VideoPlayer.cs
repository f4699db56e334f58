/*
 * Plays a movie through the required MobileMovieTexture, with its soundtrack on an audio source
 * taken from the GUI layout. Play streams the soundtrack clip from the app's packaged assets, then
 * starts the movie on the high-definition path together with the audio; Stop halts both. When the
 * movie texture reports it has finished, the _onFinished callback runs. Both web playback flags
 * always report false.
 */
using MMT;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

[RequireComponent(typeof(MobileMovieTexture))]
public class VideoPlayer : MonoBehaviour
{
    public string _hiDefVideo;
    public string _loDefVideo;
    
    private string _videoURL;
    public Action _onFinished;

    public Material _webMovieMaterial;

    private MobileMovieTexture _mobileMovieTexture;

    public string _movieSoundtrackName;
    private AudioClip _movieSoundtrack = null;
    
    private AudioSource _audio = null;

	public MobileMovieTexture _pMobileMovieTexture { get { return _mobileMovieTexture; } }
    public AudioSource _pAudio { get { return _audio; } }

    public bool _pWebVideo
    {
        get {return false;} 
    }

    public bool _pWebVideoPlaying
    {
        get
        {
            return false;
            }
    }

    void Awake()
    {
        _mobileMovieTexture = GetComponent<MobileMovieTexture>();
        // Without the texture, the finish handler is never hooked and _videoURL stays unset.
        if (_mobileMovieTexture == null)
        {
            Debug.LogWarning(name + " has no MobileMovieTexture");
            return;
        }
        _mobileMovieTexture.onFinished += OnFinished;

        _videoURL = _hiDefVideo;
    }

    void Update()
    {
    }

    public void Play()
    {

        
        _audio = Facades<GUILayoutFacade>.Instance.layout.audio;
        // With no layout audio source, the movie is not started at all.
        if (_audio == null)
        {
            Debug.LogWarning(name + " has no access to audio on gui layout object");
            return;
        }

            StartCoroutine(StreamAudioClipAndPlayMovieMobile());
        }

    public void Stop()
    {
        if (_audio != null)
        {
            _audio.Stop();
        }
        _mobileMovieTexture.Stop();
    }

    IEnumerator StreamAudioClipAndPlayMovieMobile()
    {
        // A jar:file URL into the assets folder of the application archive, the form used to read
        // packaged assets on Android.
        string path = "jar:file://" + Application.dataPath + "!/assets/" + _movieSoundtrackName;
        Debug.Log("Attempting to stream movie soundtrack: " + path);

        WWW request = new WWW(path);
        yield return request;


        // A failed request is only logged; the clip is still read and the movie is still started.
        if (request.error != null && request.error != string.Empty)
        {
            Debug.LogWarning(request.error);
        }

        // The arguments ask for a non-3D clip that streams rather than loading fully.
        _movieSoundtrack = request.GetAudioClip(false, true);
        _audio.clip = _movieSoundtrack;

        _mobileMovieTexture.Path = _videoURL;
        _mobileMovieTexture.Play();

        _audio.Play();
    }

    // Web Video Player



    private string _pWWWVideoUrl
    {
        get
        {
			// Looks up config, then video_urls, then the current movie path, logging an error and
			// returning null at the first level that is absent.
			var globalConfig = JsonLoader.data("config");
			if (globalConfig == null)
			{
                Debug.LogError("No config!");
                return null;
            }
			var urlMap = globalConfig.TryGet("video_urls");
			if (urlMap == null)
            {
                Debug.LogError("No video_urls in config!");
                return null;
            }
			var url = urlMap.TryGet(_mobileMovieTexture.Path);
			if (url == null)
            {
				Debug.LogError("No url found for video: " + _mobileMovieTexture.Path);
                return null;
            }
			return (string)url;
        }

    }


    private void OnFinished(MobileMovieTexture sender)
    {
        Debug.Log("video has finished ");
        if (_onFinished != null)
            _onFinished();
    }
}
