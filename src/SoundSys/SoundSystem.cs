using Holoville.TheHateCombinator.EventSYS;
using Holoville.TheHateCombinator.EventSYS.Events;
using UnityEngine;

namespace Holoville.TheHateCombinator.SoundSys
{
	/// <summary>
	/// Manages SFX, hooks into the EventSystem, so it knows when to play sounds.
	/// </summary>
	public class SoundSystem : MonoBehaviour
	{
		public AudioClip gameStartSound;
		public AudioClip gameEndSound;
		public AudioClip destroyIconSound;
		public AudioClip slideIconsSound;
		private static AudioSource _src;

		private void Awake()
		{
			// The source is static and shared, so a second SoundSystem would replace it for every
			// caller.
			_src = gameObject.AddComponent<AudioSource>();
			
			EventSystem.MainAction += MainActionHandler;
			EventSystem.GridAction += GridActionHandler;
		}

		private void OnDestroy()
		{
			EventSystem.MainAction -= MainActionHandler;
			EventSystem.GridAction -= GridActionHandler;
		}


		/// <summary>
		/// This is static and uses _src, so playing before Awake has run would throw a
		/// NullReferenceException.
		/// </summary>
		private static void Play(AudioClip audioClip)
		{
			_src.PlayOneShot(audioClip);
		}

		private void MainActionHandler(BasicEvent e)
		{
			switch (e.type) {
				case EType.RestartGame:
					Play(gameStartSound);
					break;
				case EType.GameEnd:
					Play(gameEndSound);
					break;
			}
		}

		/// <summary>
		/// All three destruction events share one clip, and both slide events share another.
		/// </summary>
		private void GridActionHandler(GridEvent e)
		{
			switch (e.type) {
				case EType.GridRowDestroyed:
				case EType.GridColumnDestroyed:
				case EType.GridAdjacentIconsDestroyed:
					Play(destroyIconSound);
					break;
				case EType.GridRowSlide:
				case EType.GridColumnSlide:
					Play(slideIconsSound);
					break;
			}
		}
	}
}
