/*
 * Plays sound effects by spawning a copy of asObject as a child for each playback and giving its
 * AudioSource a clip, either looked up in clipList by the SFXTYPE value or passed in directly.
 * Nothing plays while Envirement.Instance.isSfx is false. StopSFX, AllStop and AllPlay work on the
 * child AudioSources, so every sound started here can be reached through them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SFXController : MonoBehaviour
{

	/// <summary>
	/// Each value is used as an index into clipList, so the list order set in the inspector must
	/// follow this enum.
	/// </summary>
	public enum SFXTYPE
	{
		CLICK_OK = 0,
        CLICK_CANCEL,
		VOICE_CLEAR,
		VOICE_DAMAGE,
		VOICE_DEATH,
		VOICE_GETWATER,
		VOICE_ITEM1,
		VOICE2_CLEAR,
		VOICE2_DAMAGE,
		VOICE2_DEATH,
		VOICE2_GETWATER,
		VOICE2_ITEM1,
	}
	[SerializeField]
	private GameObject asObject;
	public List<AudioClip> clipList = new List<AudioClip>();

	/// <summary>
	/// With isOverlap false, any child already holding the same clip is restarted from time 0
	/// instead of spawning a new one; only if none exists does it fall back to an overlapping play.
	/// A nonzero t caps how long the spawned one-shot lives.
	/// </summary>
	public void PlayOneShot(SFXTYPE _type, bool isOverlap = true, float t = 0)
	{
		if (!Envirement.Instance.isSfx)
			return;
		if (isOverlap)
		{
			GameObject obj = GameObject.Instantiate(asObject) as GameObject;
			obj.transform.parent = transform;
			obj.SetActive(true);

			AudioSource _as = obj.GetComponent<AudioSource>();
			if (_as != null)
			{
				_as.clip = clipList[(int)_type];
				_as.Play();
				StartCoroutine(DestroyAudioSource (_as, t));
			}
		}
		else
		{
			bool isPlaying = false;
			AudioSource[] aList = gameObject.GetComponentsInChildren<AudioSource>();
			for (int i = 0; i < aList.Length; i++)
			{
				// Every matching child is restarted, not just the first one.
				if (aList[i].clip.Equals(clipList[(int)_type]))
				{
					aList[i].time = 0;
					aList[i].Play();
					isPlaying = true;

				}
			}
			if (!isPlaying)
				PlayOneShot(_type);
		}
	}
	public void PlayOneShot(AudioClip clip, bool isOverlap = true, float t = 0)
	{
		if (!Envirement.Instance.isSfx)
			return;
		if (isOverlap)
		{
			GameObject obj = GameObject.Instantiate(asObject) as GameObject;
			obj.transform.parent = transform;
			obj.SetActive(true);

			AudioSource _as = obj.GetComponent<AudioSource>();
			if (_as != null)
			{
				_as.clip = clip;
				_as.Play();

				StartCoroutine(DestroyAudioSource (_as, t));
			}
		}
		else
		{
			bool isPlaying = false;
			AudioSource[] aList = gameObject.GetComponentsInChildren<AudioSource>();
			for (int i = 0; i < aList.Length; i++)
			{
				if (aList[i].clip.Equals(clip))
				{
					aList[i].time = 0;
					aList[i].Play();
					isPlaying = true;

				}
			}
			if (!isPlaying)
				PlayOneShot(clip);
		}
	}
	/// <summary>
	/// Polls once per frame: with a nonzero t the object is destroyed after t seconds have passed,
	/// and otherwise it is destroyed once the clip stops playing.
	/// </summary>
	IEnumerator DestroyAudioSource (AudioSource _as, float t = 0)
	{
		float timer = 0;
		while (_as != null && _as.isPlaying) {
			timer += Time.deltaTime;
			if (t != 0 && timer > t) {
				Destroy (_as.gameObject);
			}
			yield return new WaitForEndOfFrame ();
		}
		if (_as != null)
			Destroy (_as.gameObject);
	}
	/// <summary>
	/// Looping sounds never end on their own, so only a positive t or StopSFX removes them.
	/// </summary>
	public void PlayLoop(SFXTYPE _type, float t = 0)
	{
		if (!Envirement.Instance.isSfx)
			return;
		GameObject obj = GameObject.Instantiate(asObject) as GameObject;
		obj.transform.parent = transform;
		obj.SetActive(true);

		AudioSource _as = obj.GetComponent<AudioSource>();
		if (_as != null)
		{
			_as.clip = clipList[(int)_type];
			_as.loop = true;
			_as.Play();
			if(t>0)
				StartCoroutine(DestroyAudioSourceIsTime(obj, t));
		}
	}
	public void PlayLoop(AudioClip clip, float t = 0)
	{
		if (!Envirement.Instance.isSfx)
			return;
		GameObject obj = GameObject.Instantiate(asObject) as GameObject;
		obj.transform.parent = transform;
		obj.SetActive(true);

		AudioSource _as = obj.GetComponent<AudioSource>();
		if (_as != null)
		{
			_as.clip = clip;
			_as.loop = true;
			_as.Play();
			if (t > 0)
				StartCoroutine(DestroyAudioSourceIsTime(obj, t));
		}
	}
	/// <summary>
	/// Destroys only the first child holding the clip and then returns, so two overlapping copies
	/// need two calls.
	/// </summary>
	public void StopSFX(SFXTYPE _type)
	{
		AudioSource[] aList = GetComponentsInChildren<AudioSource>();
		for (int i = 0; i < aList.Length; i++)
		{
				if (aList [i].clip == clipList [(int)_type]) {
					Destroy (aList [i].gameObject);
					return;
				}
		}
	}
	public void StopSFX(AudioClip clip)
	{
		AudioSource[] aList = GetComponentsInChildren<AudioSource>();
		for (int i = 0; i < aList.Length; i++)
		{
			if (aList [i].clip == clip) {
					Destroy (aList [i].gameObject);
					return;
				}
		}
	}
	IEnumerator DestroyAudioSourceIsTime(GameObject obj, float t)
    {
        yield return new WaitForSeconds(t);
        Destroy(obj);

    }
    /// <summary>
    /// Stopping a one-shot child ends its DestroyAudioSource loop, which destroys it at the next
    /// check, so AllPlay mainly restarts looped sounds.
    /// </summary>
    public void AllStop()
    {
        AudioSource[] aList = GetComponentsInChildren<AudioSource>();
        for (int i = 0; i < aList.Length; i++)
        {
            aList[i].Stop();
        }
    }

    public void AllPlay()
    {
        AudioSource[] aList = GetComponentsInChildren<AudioSource>();
        for (int i = 0; i < aList.Length; i++)
        {
            aList[i].Play();
        }
    }



}
