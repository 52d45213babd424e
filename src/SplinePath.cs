/*
 * Builds a sampler over the path transforms with sSplineAnimation. While loop is set, it advances
 * the sampler one step per frame and passes each sample to Utility.lookTowards. When the sampler
 * runs out, a fresh one is built, costing one frame with no step.
 */
using UnityEngine;
using System.Collections;


public class SplinePath : MonoBehaviour
{
    public Transform[] path;
    public bool loop = false;
    public int betweenNodeCount = 5;

    private IEnumerator nodes = null;

    private void Awake()
    {
        nodes = new sSplineAnimation(path, 2.0f, SplineInterpolationType.SplinICAtmullRom, false).sampleLoop(betweenNodeCount);
    }

    private void Update() {
        if (loop) {
            if (nodes != null && nodes.MoveNext()) {
                Utility.lookTowards(gameObject, (Transform)nodes.Current);
            } else {
                nodes = new sSplineAnimation(path, 2.0f, SplineInterpolationType.SplinICAtmullRom, false).sampleLoop(betweenNodeCount);
            }
        }
    }
}
