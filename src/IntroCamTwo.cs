/*
 * An empty component; Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class IntroCamTwo : MonoBehaviour
{
	public IntroCamTwo()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
