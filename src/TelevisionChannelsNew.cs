/*
 * Each channel is its own AudioSource, and channels are switched by muting rather than stopping. A
 * channel already started keeps running silently and, when chosen again, resumes mid-clip. Nothing
 * plays until the first hit by an object tagged Pillow. That hit mutes the current channel, plays
 * the change sound, and then starts changeChannel to unmute a different channel. volumeMaster is
 * applied to every source only once, in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TelevisionChannelsNew : MonoBehaviour
{
    public AudioClip channelChange;

    public List<AudioSource> channels;

    private AudioSource source;

    [Range(0, 1)]
    public float volumeMaster = 0.5f;

    /// <summary>
    /// -1 means no channel has been chosen yet and guards the indexing below.
    /// </summary>
    private int currentChannelId = -1;


    // Start is called before the first frame update
    void Start()
    {
        source = gameObject.GetComponent<AudioSource>();
        source.clip = channelChange;
        foreach (var channel in channels)
        {
            channel.Stop();
            channel.volume = volumeMaster;
        }
        source.volume = volumeMaster;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Pillow")
        {
            Debug.Log("In: " + currentChannelId);
            if (currentChannelId >= 0)
            {
                channels[currentChannelId].mute = true;
            }

            source.Play();
            StartCoroutine(changeChannel());
        }
	}

    public IEnumerator changeChannel()
    {
        Debug.Log("In: " + currentChannelId);
        if (source.isPlaying)
        {
            // Waits the full length of the change sound so channels stay silent until it ends.
            yield return new WaitForSeconds(source.clip.length);
            source.Stop();
        }

        int idx = UnityEngine.Random.Range(0, channels.Count);
        // A repeat of the current index steps to the next one, wrapping at the end. With 3
        // channels, current 2 and a draw of 2 gives 3, which wraps to 0. With a single channel the
        // same one is chosen again.
        if (idx == currentChannelId)
        {
            idx++;
            if (idx == channels.Count)
            {   
                idx = 0;
            }
        }
        

        if (currentChannelId == -1)
        {

            currentChannelId = idx;
            channels[currentChannelId].mute = false;
            channels[currentChannelId].Play();
        }
        else
        {
            channels[currentChannelId].mute = true;
            currentChannelId = idx;
            // A channel that is still playing is only unmuted, so it continues from its current
            // position. A channel that has stopped or never started is restarted from its
            // beginning.
            if (channels[currentChannelId].isPlaying)
            {
                channels[currentChannelId].mute = false;
            }
            else
            {
                channels[currentChannelId].mute = false;
                channels[currentChannelId].Play();
            }
        }
        Debug.Log("Out :" + currentChannelId);
    }
}
