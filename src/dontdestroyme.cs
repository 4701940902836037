/*
 * Keeps background music playing across scene loads by marking its own object as persistent and
 * polling shared static flags in 資料存檔 every frame. BGN_stop requests a mute, and BGM_ON_or_OFF
 * records that the mute has been applied; clearing BGN_stop replays the current scene's track and
 * resets the latch. BGM_Scene values 0–2 are requests that assign a clip and are then advanced to
 * 3–5, which mean "request handled". When a clip ends while unmuted, a clip from the same group is
 * started again. Groups map as 0/3 to clip 0, 1/4 to a random clip 1–3, and 2/5 to clip 4.
 */
using UnityEngine;

public class dontdestroyme : MonoBehaviour
{
    public AudioClip[] audios = new AudioClip[5];
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
    void Update()
    {
        if (資料存檔.BGN_stop == 1 && !資料存檔.BGM_ON_or_OFF)
        {
            GetComponent<AudioSource>().Stop();
            資料存檔.BGM_ON_or_OFF = true;
        }
        else if (資料存檔.BGN_stop == 0 && 資料存檔.BGM_ON_or_OFF)
        {
            if (資料存檔.BGM_Scene == 3 || 資料存檔.BGM_Scene == 0)
            {
                GetComponent<AudioSource>().clip = audios[0];
                GetComponent<AudioSource>().Play();
            }
            else if (資料存檔.BGM_Scene == 4 || 資料存檔.BGM_Scene == 1)
            {
                // The integer overload of Random.Range excludes the upper bound, so track is 1, 2
                // or 3, never 4.
                int track = UnityEngine.Random.Range(1, 4);
                GetComponent<AudioSource>().clip = audios[track];
                GetComponent<AudioSource>().Play();
            }
            else if (資料存檔.BGM_Scene == 5 || 資料存檔.BGM_Scene == 2)
            {
                GetComponent<AudioSource>().clip = audios[4];
                GetComponent<AudioSource>().Play();
            }
            資料存檔.BGM_ON_or_OFF = false;
        }


        if (資料存檔.BGM_Scene == 0)
        {
            GetComponent<AudioSource>().clip = audios[0];
            // While muted the clip is still swapped but not played; the unmute branch above will
            // start it later.
            if (!資料存檔.BGM_ON_or_OFF) { GetComponent<AudioSource>().Play(); }
            // Moving to 3 marks the request as handled, so the clip is not reassigned and
            // restarted on every frame.
            資料存檔.BGM_Scene = 3;
        }
        else if (資料存檔.BGM_Scene == 1)
        {
            int track = UnityEngine.Random.Range(1, 4);
            GetComponent<AudioSource>().clip = audios[track];
            if (!資料存檔.BGM_ON_or_OFF) { GetComponent<AudioSource>().Play(); }
            資料存檔.BGM_Scene = 4;
        }
        else if (資料存檔.BGM_Scene == 2)
        {
            GetComponent<AudioSource>().clip = audios[4];
            if (!資料存檔.BGM_ON_or_OFF) { GetComponent<AudioSource>().Play();}
            資料存檔.BGM_Scene = 5;
        }
        // Restarts music once the current clip finishes, unless muted; for group 4 this draws a
        // new random track each time.
        if (!GetComponent<AudioSource>().isPlaying && !資料存檔.BGM_ON_or_OFF)
        {
            if (資料存檔.BGM_Scene == 3)
            {
                GetComponent<AudioSource>().clip = audios[0];
                GetComponent<AudioSource>().Play();
            }
            else if (資料存檔.BGM_Scene == 4)
            {
                int track = UnityEngine.Random.Range(1, 4);
                GetComponent<AudioSource>().clip = audios[track];
                GetComponent<AudioSource>().Play();
            }
            else if (資料存檔.BGM_Scene == 5)
            {
                GetComponent<AudioSource>().clip = audios[4];
                GetComponent<AudioSource>().Play();
            }
        }
    }
}
