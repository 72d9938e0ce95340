using UnityEngine;

public class SketchLinesContainer : MonoBehaviour
{
    public static SketchLinesContainer instance;
	// Use this for initialization
	void Awake()
    {
        // If several containers exist, the last one to run Awake receives the sketch lines.
        instance = this;
	}
}
