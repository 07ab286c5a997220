/*
 * Plays a keyed sound effect through the attached AudioSource, choosing one of its clips from a
 * playback order that is shared statically. SoundBoard.play finds the effect, Effect.take fetches
 * or creates the EffectState for that board key, effect key and clip count, and EffectState.take
 * returns the next index, reshuffling when a pass ends. Start must run before play, because it
 * caches the AudioSource.
 */
using System.Collections.Generic;
using UnityEngine;
 
[RequireComponent(typeof(AudioSource))]
public class SoundBoard : MonoBehaviour
{
    [SerializeField] public string boardKey;
    [SerializeField] public Effect[] effects = null;
 
    AudioSource audioSource;
 
    void Start(){
        audioSource = GetComponent<AudioSource>();
    }

    public void play(string key){
        // With duplicate keys the first match wins; a missing key gives -1 and nothing plays.
        var ix = System.Array.FindIndex(effects, e => e.key == key);
        if (ix >= 0 && effects[ix].clips.Length > 0){
            audioSource.PlayOneShot(effects[ix].take(boardKey));
        }
    }

    /// <summary>
    /// Static and keyed by board key, effect key and clip count, so boards with the same board key share one
    /// playback order.
    /// </summary>
    static Dictionary<string, EffectState> states = new Dictionary<string, EffectState>();
 
    private class EffectState
    {
        public int[] order = null;
        public int nextIndex = 0;
 
        private static void swap(int[] list, int i, int j){
            var tmp = list[i]; list[i] = list[j]; list[j] = tmp;
        }
        public void shuffle(){
            if (order.Length <= 1){ return; }
            if (order.Length == 2){
                if (Random.value >= 0.5f){ swap(order, 0, 1); }
                return;
            }
            var last = order.Length - 1;
            var shuffle_range = last - 1; // Keeps last element last.
            for (int i = 0; i < shuffle_range; i++){
                // Random.Range with ints excludes its upper bound, so j falls in [i, last-1] and
                // the last slot stays out of this loop.
                int j = Random.Range(i, last);
                swap(order, i, j);
            }
            // Moves the clip played last in the previous pass to a slot from 1 to last-1, so a new
            // pass of three or more never starts with it; e.g. for [a,b,c], c lands at index 1.
            swap(order, last, Random.Range(1, last));
        }
        public int take(){
            if (nextIndex >= order.Length){
                nextIndex = 0;
                shuffle();
            }
            // The first pass runs in identity order 0..n-1, since shuffle is only called once
            // nextIndex reaches the end.
            return order[nextIndex++];
        }
    }
 
    [System.Serializable]
    public struct Effect
    {
        public string key;
        public AudioClip[] clips;
 
        public AudioClip take(string boardKey){
            if (clips.Length <= 0){ return null; }
            EffectState state;
 
            // Including the clip count means a changed clips length gets a fresh state, so order
            // indices always stay within clips.
            if (!states.TryGetValue(boardKey + "#" + key + "#" + clips.Length, out state)){
                state = new EffectState { nextIndex = 0 };
                state.order = new int[clips.Length];
                for (int i = 0; i < clips.Length; i++){ state.order[i] = i; }
                states.Add(boardKey + "#" + key + "#" + clips.Length, state);
            }
 
            return clips[state.take()];
        }
    }
}
