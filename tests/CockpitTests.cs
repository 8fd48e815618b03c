/*
 * Drives the behaviours through the stub scene and checks map points, marker angle and lock flags,
 * lock-on with the radar, and the typed intro. Each test steps Scene.Frame in 0.05 s slices and
 * asserts on fields or on text captured from the console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class CockpitTests
{
	StringWriter output = new StringWriter();
	GameObject player;

	public CockpitTests()
	{
		// Scene's lists, Time.time and timeScale are static and outlive a test, so they are reset
		// first. The console is redirected so that DrawTexture, LogError and PlayOneShot prints
		// can be asserted.
		Scene.Clear();
		Console.SetOut(output);
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		player = new GameObject("Player") { tag = "Player" };
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Scene.Frame(0.05f);
	}

	static EnemyPlaneVisibility Plane(float x, float y, float z)
	{
		GameObject plane = new GameObject("Plane") { tag = "Objective" };
		plane.transform.position = new Vector3(x, y, z);
		EnemyPlaneVisibility visibility = plane.AddComponent<EnemyPlaneVisibility>();
		visibility.r = plane.AddComponent<Renderer>();
		visibility.r.isVisible = true;
		visibility.aTexture = new Texture { name = "marker" };
		return visibility;
	}

	[Fact]
	public void MapPoint()
	{
		new GameObject("Radar").transform.position = new Vector3(0, 5, 0);
		EnemyBase enemy = new GameObject("Enemy").AddComponent<EnemyBase>();
		enemy.transform.position = new Vector3(30, 0, 40);
		enemy.MapPointPrefab = new GameObject("Point");
		Frames(1);
		Transform point = GameObject.Find("Point(Clone)").transform;
		// The map point is expected at the enemy's x and z, with y staying -155 whatever the
		// enemy's height (0 here, 7 below).
		Assert.Equal(new Vector3(30, -155, 40), point.position);
		enemy.transform.position = new Vector3(-10, 7, 20);
		Frames(1);
		Assert.Equal(new Vector3(-10, -155, 20), point.position);
		enemy.killPointOnMap();
		Assert.Null(GameObject.Find("Point(Clone)"));
	}

	[Fact]
	public void MarkerAngleAndLock()
	{
		EnemyPlaneVisibility plane = Plane(0, 20, 100), far = Plane(0, 20, 1000);
		player.transform.position = new Vector3(0, 20, 0);
		player.transform.rotation = Quaternion.Euler(0, 20, 0);
		Frames(1);
		// At yaw 20 the stub's forward is (sin 20, 0, cos 20), and the plane lies straight along
		// +z from the player, so the angle is 20 degrees.
		Assert.Equal(20, plane.angleBetweenPlayer, 3);
		Assert.False(plane.FuckIMInsideLock || far.isPlaneVisible);
		// With the camera at the origin the screen point is (400, 320). The 200-wide rect at x
		// 300, y 180 is centred on x 400 and y 280, which is 600 minus 320.
		Assert.Contains("marker Rect { x = 300, y = 180, width = 200, height = 200 }", output.ToString());
		player.transform.rotation = Quaternion.Euler(0, 15, 0);
		Frames(1);
		Assert.True(plane.isPlaneVisible && plane.FuckIMInsideLock);
		plane.r.isVisible = false;
		plane.aTexture = null;
		// With timeScale 0, Time.time does not advance, so waiting routines are not resumed; both
		// flags are expected to stay unchanged.
		Time.timeScale = 0;
		Frames(1);
		Assert.True(plane.isPlaneVisible && plane.FuckIMInsideLock);
		Assert.Contains("Assign a Texture in the inspector.", output.ToString());
		Time.timeScale = 1;
		Frames(1);
		Assert.False(plane.isPlaneVisible || plane.FuckIMInsideLock);
		Assert.Equal(360, plane.angleBetweenPlayer);
	}

	[Fact]
	public void LockOnAndRadar()
	{
		moveairplane airplane = player.AddComponent<moveairplane>();
		airplane.lockTexture = new Texture { name = "lock" };
		airplane.radar = new GameObject("Radar").transform;
		airplane.radarCamera = new GameObject("Radar Camera").transform;
		Plane(25, 20, 100);
		GameObject nearest = Plane(0, 20, 100).gameObject;
		Plane(-25, 20, 100);
		Frames(1);
		Assert.Null(airplane.LockedPlane);
		Frames(1);
		Assert.Same(nearest, airplane.LockedPlane);
		// This is the same centre (400, 280) as the marker, with a 250-wide rect.
		Assert.Contains("lock Rect { x = 275, y = 155, width = 250, height = 250 }", output.ToString());
		player.transform.position = new Vector3(10, 50, 20);
		player.transform.rotation = Quaternion.Euler(0, 180, 0);
		Frames(2);
		Assert.Null(airplane.LockedPlane);
		// The radar is expected at the player's x and z with y 2, and the radar camera at pitch 90
		// with the player's yaw of 180.
		Assert.Equal(new Vector3(10, 2, 20), airplane.radar.position);
		Assert.Equal(new Vector3(90, 180, 0), airplane.radarCamera.eulerAngles);
		Time.timeScale = 0;
		player.transform.position = new Vector3(99, 0, 99);
		Frames(1);
		Assert.Equal(new Vector3(10, 2, 20), airplane.radar.position);
	}

	[Fact]
	public void TypingText()
	{
		TypingTextTwo typing = player.AddComponent<TypingTextTwo>();
		player.AddComponent<GUIText>();
		player.AddComponent<AudioSource>();
		typing.myText = "abc";
		typing.letterPause = 0.1f;
		typing.sound = new AudioClip { name = "click" };
		Frames(3);
		// Three frames bring Time.time to about 0.15 s; with a 0.1 s letter pause two letters are
		// expected, and one click per letter by the end.
		Assert.Equal("ab", typing.guiText.text);
		Frames(4);
		Assert.Equal("abc", typing.guiText.text);
		Assert.Equal(3, output.ToString().Split("click").Length - 1);
	}
}
