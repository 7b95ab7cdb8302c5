/*
 * Pools the AudioSources found on one bank object and plays sound-effect clips on whichever source
 * is free. Play throttles repeats of a clip with a minimum gap per clip, claims the first idle
 * source and returns its index. Callers pass that index to IsPlaying, Stop or FadeAndEnd. Update
 * counts the busy sources and lowers the volume of sources marked to fade until they stop. Reset
 * stops everything and clears the throttle history.
 */
using UnityEngine;

namespace SuperZombie
{
    public class AudioManager : MonoBehaviour
    {
        public static AudioManager instance;

        [SerializeField]
        AudioClip[] Clips;

        [SerializeField]
        GameObject AudioSourceBank;

        int mNoSources;
        /// <summary>
        /// All AudioSources on the bank object; their count sets how many sounds can play at once.
        /// </summary>
        AudioSource[] mAudio;


        bool[] mFadeAndEnd;
        float[] mFadeAndEndTime;
        int[] mHash;
        float[] mLastPlayed;
        int mPlaying;
        float mPlayingTime;

        /// <summary>
        /// Minimum gap in seconds for each clip, indexed by AudioClips value; it needs at least
        /// MaxClips entries.
        /// </summary>
        float[] MinimumTimes = new float[]{
    1f, 1f, 1f, 1f, 0.2f, 0.2f, 0.2f, 0f, 0f, 0f,
    0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
    0f, 0f, 0.25f, 0.25f, 0.25f, 0f, 0f, 0f, 0f, 0f,
    0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f,
    0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f
    };

        void Awake()
        {
            instance = this;
            mAudio = AudioSourceBank.GetComponents<AudioSource>();
            mNoSources = mAudio.Length;
            mFadeAndEnd = new bool[mNoSources];
            mFadeAndEndTime = new float[mNoSources];
            mHash = new int[mNoSources];
            mLastPlayed = new float[(int)AudioClips.MaxClips];
        }

        void Start()
        {
            Reset();
        }

        public int Playing { get { return mPlaying; } }

        public void Reset()
        {
            for (int i = 0; i < (int)AudioClips.MaxClips; i++)
            { 
                mLastPlayed[i] = 0f;
            }

            foreach(AudioSource a in mAudio)
            {
                if (a.isPlaying)
                    a.Stop();
            }

            for (int i = 0; i < mNoSources; i++)
            {
                mFadeAndEnd[i] = false;
            }

            mPlayingTime = 0;
        }

        void Update()
        {

            mPlayingTime += Time.deltaTime;

            mPlaying = 0;
            for ( int i = 0; i < mNoSources; i++)
            { 
                AudioSource src = mAudio[i];
                if (src.isPlaying)
                {
                    mPlaying++;
                    if (mFadeAndEnd[i] == true && src.volume > 0)
                    {
                        // Fading runs only while the source is still playing. A marked source that
                        // stops on its own keeps its flag until the next Play on that source
                        // clears it.
                        src.volume -= Time.deltaTime * mFadeAndEndTime[i];
                        if (src.volume <= 0)
                        {
                            src.Stop();
                            mFadeAndEnd[i] = false;
                        }
                    }
                }
            }
        }

        public bool IsPlaying(int idx)
        {
            if (idx != -1)
            {
                AudioSource src = mAudio[idx];
                return src.isPlaying;
            }
            return false;
        }

        public int Play(AudioClips clip, bool loop = false, float vol = 1.0f)
        {
            // A last-played time of 0 means the clip has never played. For example, a clip with a
            // 1-second gap played at 2.0 is refused at 2.5 and allowed again at 3.0.
            if (mLastPlayed[(int)clip] != 0 && (mLastPlayed[(int)clip] + MinimumTimes[(int)clip] > mPlayingTime))
            {
                // A refused play returns -1, the same value returned when every source is busy.
                return -1;
            } else 
            {
                int freeSrc = GetFreeAudioSource();
                if (freeSrc != -1)
                {
                    AudioSource src = mAudio[freeSrc];
                    src.clip = Clips[(int)clip];
                    src.loop = loop;
                    src.volume = vol;
                    // Clears any fade left over from the previous sound on this source.
                    mFadeAndEnd[freeSrc] = false;
                    src.Play();
                    mLastPlayed[(int)clip] = mPlayingTime;
                }
                // The index belongs to the source, not the sound, so once this sound ends a later
                // Play may reuse the same index for another clip.
                return freeSrc;
            }
        }

        int GetFreeAudioSource()
        {
            for (int i = 0; i < mNoSources; i++)
            {
                // The first idle source in bank order is chosen.
                if (!mAudio[i].isPlaying)
                {
                    return i;
                }
            }
            return -1;
        }

        public void Stop(int idx)
        {
            if (idx != -1)
            {
                AudioSource src = mAudio[idx];
                src.Stop();
            }
        }

        public void FadeAndEnd(int idx, float fadeTime = 0.5f)
        {
            if (idx >= 0 && idx < mNoSources)
            { 
                mFadeAndEnd[idx] = true;
                // Stored as volume per second: fadeTime 0.5 gives 2, so full volume fades out in
                // 0.5 seconds and half volume in 0.25.
                mFadeAndEndTime[idx] = 1f / fadeTime;
            }
        }
    }
}
