/*
 * Builds a small scene by hand (camera, player airplane with radar, three enemy planes and an
 * intro text) and steps it eight times at 0.05 s. After each step it prints the locked plane,
 * radar position and yaw, map point positions and typed text. Between steps the player climbs 1,
 * moves 10 along z and turns 8 more degrees. At the end one enemy's map point is removed and the
 * remaining clones are counted.
 */
using System;
using System.Linq;
using UnityEngine;

// The MainCamera tag is what Camera.main searches for; without it that lookup gives null.
new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().gameObject.AddComponent<IntroCamTwo>();
GameObject mapPoint = new GameObject("Map Point");
moveairplane airplane = new GameObject("Player") { tag = "Player" }.AddComponent<moveairplane>();
airplane.radar = new GameObject("Radar").transform;
airplane.radarCamera = new GameObject("Radar Camera").transform;
airplane.lockTexture = new Texture { name = "lock" };
EnemyBase[] enemies = new[] { 50, 300, 1500 }.Select(x =>
{
	GameObject plane = new GameObject("Enemy " + x) { tag = "Objective" };
	plane.transform.position = new Vector3(x, 0, 300);
	EnemyPlaneVisibility visibility = plane.AddComponent<EnemyPlaneVisibility>();
	visibility.r = plane.AddComponent<Renderer>();
	visibility.r.isVisible = true;
	visibility.aTexture = new Texture { name = "marker" };
	EnemyBase enemy = plane.AddComponent<EnemyBase>();
	enemy.MapPointPrefab = mapPoint;
	return enemy;
}).ToArray();
TypingTextTwo typing = new GameObject("Intro Text").AddComponent<TypingTextTwo>();
typing.gameObject.AddComponent<GUIText>();
typing.gameObject.AddComponent<AudioSource>();
typing.myText = "Take off!";
typing.sound = new AudioClip { name = "click" };

for (int frame = 1; frame <= 8; frame++)
{
	Scene.Frame(0.05f);
	Console.WriteLine($"locked: {airplane.LockedPlane?.name ?? "none"}, radar: {airplane.radar.position}, yaw {airplane.radarCamera.eulerAngles.y}, map: {string.Join(" ", Scene.objects.Where(o => o.name == "Map Point(Clone)").Select(o => o.transform.position))}, text: {typing.guiText.text}");
	airplane.transform.position += new Vector3(0, 1, 10);
	airplane.transform.rotation = Quaternion.Euler(0, frame * 8, 0);
}
enemies[2].killPointOnMap();
Console.WriteLine("Enemy 1500 shot down, map points: " + Scene.objects.Count(o => o.name == "Map Point(Clone)"));
