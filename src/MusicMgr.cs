/*
 * Plays a named clip from Resources/Music on one of two AudioSources under the main camera.
 * Background music plays on the camera itself at the saved music volume, and other sounds play on
 * a child object named Music at the saved sound volume. Each call replaces that source's clip, so
 * a new sound stops whatever is playing on the same channel.
 */
using UnityEngine;

public class MusicMgr : Singleton<MusicMgr>
{
	AudioSource audioSource;

	public enum MusicType
	{
		BgMusic,
		ButtonMusic
	}

	public void SetMusic (string musicName,MusicType musicType = MusicType.ButtonMusic,bool isLoop=false)
	{
		if (musicType == MusicType.BgMusic) {
		
			if (!Camera.main.GetComponent<AudioSource> ()) {
				//没有就添加播放器
				Camera.main.gameObject.AddComponent<AudioSource> ();
			}
			audioSource = Camera.main.GetComponent<AudioSource> ();
			//指定播放器播放的音乐
			audioSource.volume = Singleton<GameDateMgr>.GetInstance ().m_Music;
		} else {
			// The child object and its AudioSource are created on first use and reused on later
			// calls.
			if (Camera.main.transform.FindChild ("Music") == null) {
				GameObject emptyOBJ = new GameObject (@"Music");
				emptyOBJ.transform.parent = Camera.main.transform;
			}
		
			if (!Camera.main.transform.FindChild ("Music").GetComponent<AudioSource> ()) {
				//没有就添加播放器
				Camera.main.transform.FindChild ("Music").gameObject.AddComponent<AudioSource> ();
			}
			audioSource = Camera.main.transform.FindChild ("Music").GetComponent<AudioSource> ();
			//指定播放器播放的音乐
			audioSource.volume = Singleton<GameDateMgr>.GetInstance ().m_Sound;
		}
		audioSource.clip = Resources.Load ("Music/" + musicName) as AudioClip;
		audioSource.loop = isLoop;
		//设置开始是否播放  
		audioSource.playOnAwake = false;

		audioSource.Play ();
	}
}
