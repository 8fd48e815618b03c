/*
 * Gives an enemy a marker on the radar: Init spawns it from MapPointPrefab under the object named
 * Radar, and Update keeps it over the enemy each frame.
 */
using UnityEngine;

[System.Serializable]
public class EnemyBase : MonoBehaviour
{
	public float MapPointY;
	private GameObject MapPoint;
	public GameObject MapPointPrefab;

	public EnemyBase()
	{
		MapPointY = -160;
	}

	public virtual void Start()
	{
		Init();
	}

	public virtual void Init()
	{
		MapPoint = (GameObject)Instantiate(MapPointPrefab);
		MapPoint.transform.parent = GameObject.Find("Radar").transform;
		MapPoint.transform.localPosition = new Vector3(0f, MapPointY, 0f);
		// Only x and z follow the enemy, so the world height set from MapPointY stays fixed.
		MapPoint.transform.position = new Vector3(transform.position.x, MapPoint.transform.position.y, transform.position.z);
	}

	public virtual void Update()
	{
		MapPoint.transform.position = new Vector3(transform.position.x, MapPoint.transform.position.y, transform.position.z);
	}

	public virtual void killPointOnMap()
	{
		Destroy(MapPoint);
	}
}
