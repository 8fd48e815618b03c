/*
 * Each frame decides whether this plane counts as visible and whether it sits inside the player's
 * lock cone. To be visible it must be rendered by a camera and be closer than
 * MinVisibillityDistance. To lock it must also be within MinAngleToLock degrees of the player's
 * forward direction. OnGUI marks visible planes, and moveairplane reads the angle and lock flag.
 */
using UnityEngine;

[System.Serializable]
public class EnemyPlaneVisibility : MonoBehaviour
{
	public bool isPlaneVisible;
	public GameObject Player;
	public Renderer r;
	public float MinVisibillityDistance;
	public Texture aTexture;
	public float angleBetweenPlayer;
	public float MinAngleToLock;
	public bool FuckIMInsideLock;

	public EnemyPlaneVisibility()
	{
		MinVisibillityDistance = 1000;
		angleBetweenPlayer = 360;
		MinAngleToLock = 20;
	}

	public virtual void Start()
	{
		isPlaneVisible = false;
	}

	public virtual void Update()
	{
		if (Time.timeScale == 0)
			return;
		isPlaneVisible = r.isVisible;
		// Resetting to 360 means unseen or distant planes never win moveairplane's smallest-angle
		// search.
		angleBetweenPlayer = 360;
		FuckIMInsideLock = false;
		if (isPlaneVisible)
		{
			float distance = Vector3.Distance(GetPlayerObject().transform.position, transform.position);
			if (!(distance >= MinVisibillityDistance))
			{
				isPlaneVisible = true;
				Vector3 toPlane = transform.position - GetPlayerObject().transform.position;
				Vector3 playerForward = GetPlayerObject().transform.forward;
				float angle = Vector3.Angle(toPlane, playerForward);
				angleBetweenPlayer = angle;
				if (!(angleBetweenPlayer >= MinAngleToLock))
					FuckIMInsideLock = true;
			}
			else
				isPlaneVisible = false;
		}
	}

	public virtual GameObject GetPlayerObject()
	{
		if (Player == null)
			Player = GameObject.FindGameObjectWithTag("Player");
		return Player;
	}

	public virtual void OnGUI()
	{
		if (isPlaneVisible)
		{
			Vector3 screenPos = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			// GUI rects count y downward, so y is flipped: y 100 on a 1080-high screen becomes
			// 980.
			screenPos.y = Screen.height - screenPos.y;
			if (!aTexture)
				Debug.LogError("Assign a Texture in the inspector.");
			else
				GUI.DrawTexture(new Rect(screenPos.x - 100f, screenPos.y - 100f, 200f, 200f), aTexture, ScaleMode.StretchToFill, true, 10f);
		}
	}
}
