/*
 * Picks and marks the player's lock target and keeps a radar rig above the player. Every 0.1
 * seconds RefreshLockedEnemyPlane scans objects tagged Objective. Of those whose
 * EnemyPlaneVisibility reports being in lock, it keeps the one with the smallest angle. OnGUI then
 * draws lockTexture over that target.
 */
using UnityEngine;

[System.Serializable]
public class moveairplane : MonoBehaviour
{
	public GameObject LockedPlane;
	public Texture lockTexture;
	public float normalHeight;
	public Vector3 cPos;
	public Transform radar;
	public Transform radarCamera;

	public moveairplane()
	{
		normalHeight = 2;
	}

	public virtual void Start()
	{
		cPos = transform.position;
		InvokeRepeating("RefreshLockedEnemyPlane", 0.1f, 0.1f);
	}

	public virtual void OnGUI()
	{
		if (LockedPlane != null)
		{
			Vector3 screenPos = Camera.main.WorldToScreenPoint(LockedPlane.transform.position);
			screenPos.y = Screen.height - screenPos.y;
			if (!lockTexture)
				Debug.LogError("Assign a Texture in the inspector.");
			else
				GUI.DrawTexture(new Rect(screenPos.x - 125f, screenPos.y - 125f, 250f, 250f), lockTexture, ScaleMode.StretchToFill, true, 10f);
		}
	}

	public virtual void RefreshLockedEnemyPlane()
	{
		GameObject[] objectives = GameObject.FindGameObjectsWithTag("Objective");
		float smallestAngle = 360;
		int lockedIndex =  -1;
		for (int index = 0; index < objectives.Length; index++)
		{
			GameObject objective = objectives[index];
			EnemyPlaneVisibility visibility = (EnemyPlaneVisibility)(objective.GetComponent(typeof(EnemyPlaneVisibility)));
			// With strict comparison, the earliest of equal angles keeps the lock. Each Objective
			// needs EnemyPlaneVisibility, or visibility is null here.
			if (visibility.FuckIMInsideLock && !(visibility.angleBetweenPlayer >= smallestAngle))
			{
				smallestAngle = visibility.angleBetweenPlayer;
				lockedIndex = index;
			}
		}
		if (lockedIndex != -1)
			LockedPlane = objectives[lockedIndex];
		else
			LockedPlane = null;
	}

	public virtual void Update()
	{
		if (Time.timeScale == 0)
			return;
		cPos = transform.position + new Vector3(0f, normalHeight, 0f);
		if (radar != null)
		{
			// The radar follows only x and z, at world height normalHeight. Its camera looks
			// straight down and turns with the plane's heading.
			radar.position = new Vector3(cPos.x, normalHeight, cPos.z);
			radarCamera.rotation = Quaternion.Euler(90f, transform.eulerAngles.y, 0f);
		}
	}
}
