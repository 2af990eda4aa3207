/*
 * Plays TV channel sound by picking a random clip from the channels pool and holding it out of the
 * pool while it plays. A collision with an object tagged Pillow plays the channelChange clip, then
 * switches to another clip. Start runs the first switch, so the pool needs at least one clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TelevisionChannels : MonoBehaviour
{
    public AudioClip channelChange;

    public List<AudioClip> channels;

    private AudioSource source;

    private AudioClip currentChannel = null;

    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
        StartCoroutine(changeChannel());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Pillow")
        {
            source.clip = channelChange;
            source.Play();
            StartCoroutine(changeChannel());
        }
	}

    public IEnumerator changeChannel()
    {
        // The index is drawn before the current clip is added back, so it can't be the current
        // clip. With 4 clips, 3 sit in the pool and idx is 0 to 2, while the returned clip lands
        // at index 3.
        int idx = UnityEngine.Random.Range(0, channels.Count);
        if(source.isPlaying)
        {
            // Waits out whatever is playing, such as the change sound, before the switch.
            yield return new WaitForSeconds(source.clip.length);
        }

        if (currentChannel == null)
        {
            currentChannel = channels[idx];
            channels.RemoveAt(idx);
        }
        else
        {
            // Re-adding keeps every clip except the playing one available for the next pick.
            channels.Add(currentChannel); // put last channel back into pool.
            currentChannel = channels[idx];
            channels.RemoveAt(idx);
        }

        source.Stop();
        source.clip = currentChannel;
        source.Play();
    }
}
