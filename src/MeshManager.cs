/*
 * Builds a MeshGenerator on a new GameObject at startup, then forwards Unity's per-frame, physics
 * and late update callbacks to it.
 */
using UnityEngine;
using System;

[Serializable]
public class MeshManager : MonoBehaviour
{
	public MeshGenerator meshGenerator;

	public void Start()
	{
		// Instance: Used to store MeshGenerators
		GameObject instance = new GameObject("MeshGenerator");
		
		meshGenerator = (MeshGenerator) instance.AddComponent("MeshGenerator");
		meshGenerator.start();
	}

	public void Update()
	{
		// Relies on Start having already set meshGenerator.
		meshGenerator.update();
	}

	public void FixedUpdate()
	{
		meshGenerator.fixedUpdate();
	}

	public void LateUpdate()
	{
		meshGenerator.lateUpdate();
	}
}
