// Stand-in for the MegaFiers loft components the scripts set up: they hold their values.
using UnityEngine;

public class MegaShapeLoft : MonoBehaviour
{
	public bool rebuild;
}

public class MegaLoftLayerScatter : MonoBehaviour
{
	public MegaShapeLoft surfaceLoft;
	public int surfaceLayer;
}
