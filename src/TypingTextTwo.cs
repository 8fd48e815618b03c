/*
 * Appends myText to the attached GUIText one character at a time, pausing letterPause seconds and
 * playing sound for each letter if set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TypingTextTwo : MonoBehaviour
{
	public float letterPause;
	public AudioClip sound;
	public string myText;

	public TypingTextTwo()
	{
		letterPause = 0.01f;
		myText = ((("testtttttttttt" + "\n") + "testttttttttttttt"));
	}

	public virtual void Start()
	{
		StartCoroutine_Auto(TypeText());
	}

	public virtual IEnumerator TypeText()
	{
		int index = 0;
		char[] letters = myText.ToCharArray();
		int count = letters.Length;
		for (; index < count; index++)
		{
			guiText.text += letters[index];
			if (sound)
				audio.PlayOneShot(sound);
			// Each wait ends no sooner than the next frame, so very short pauses type at frame
			// rate.
			yield return new WaitForSeconds(letterPause);
		}
	}
}
