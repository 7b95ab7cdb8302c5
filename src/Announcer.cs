/*
 * Plays stadium announcer lines one at a time through a single AudioSource. Update clears the
 * playing flag once the source goes quiet, and Play either drops a new line or, when asked, cuts
 * off the current one. UpdateAnnouncer fires the 1000-yard, 2000-yard and 20-kill-streak lines
 * once each until Reset re-arms them.
 */
using UnityEngine;

namespace SuperZombie
{
    public class Announcer : MonoBehaviour
    {
        [SerializeField]
        AudioClip[] Clips;

        [SerializeField]
        GameObject AudioSourceBank;

        AudioSource mAudio;

        float mQuietTime;
        bool mPlaying;

        SuperZombieManager mSZB;
        bool mPlayed1000Yards;
        bool mPlayed2000Yards;
        bool mPlayedKillStreak;

        void Start()
        {
            mSZB = GetComponent<SuperZombieManager>();
            // Only the first AudioSource on the bank object is used.
            mAudio = AudioSourceBank.GetComponent<AudioSource>();
            mPlaying = false;
            mQuietTime = 0;
        }

        public void Reset()
        {
            mPlayed1000Yards = false;
            mPlayed2000Yards = false;
            mPlayedKillStreak = false;
        }
        void Update()
        {
            if (mPlaying == true)
            {
                if (!mAudio.isPlaying)
                {
                    mPlaying = false;
                    mQuietTime = 0;
                }
            }
            else
            {
                // Counts the seconds since the last line ended; it restarts at 0 each time a line
                // finishes.
                mQuietTime += Time.deltaTime;
            }
        }

        public void Play(AnnouncerClips clip, bool alwaysPlay)
        {
            // With alwaysPlay false, a request made while a line is playing is discarded, not
            // queued.
            if (mPlaying && alwaysPlay == true)
            {
                mAudio.Stop();
                mPlaying = false;
            }
            if (!mPlaying)
            {
                mAudio.clip = Clips[(int)clip];
                mAudio.Play();
                mPlaying = true;
            }
        }

        public void UpdateAnnouncer(GameType gT)
        {
            // The yard callouts are skipped in Total Carnage, while the kill-streak callout
            // applies in every mode.
            if (gT != GameType.TotalCarnage)
            {
                if (mPlayed1000Yards == false && mSZB.Yards >= 1000)
                {
                    mPlayed1000Yards = true;
                    Play(AnnouncerClips.announcerStadium1000Yards, false);
                }

                if (mPlayed2000Yards == false && mSZB.Yards >= 2000)
                {
                    mPlayed2000Yards = true;
                    Play(AnnouncerClips.announcerStadium2000Yards, false);
                }
            }

            if (mPlayedKillStreak == false && mSZB.KillStreak >= 20)
            {
                mPlayedKillStreak = true;
                Play(AnnouncerClips.announcerStadiumKillStreak20, false);
            }
        }
    }
}
