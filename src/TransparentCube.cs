/*
 * Manages one shared marker object found at /StageEditor/TransparentCube. Initialisation gives its
 * Cube, CubeX and CubeY children a 2 by 2 translucent green texture and hides it. The static
 * members then show, hide and move it.
 */
using UnityEngine;

public class TransparentCube : MonoBehaviour
{
    static GameObject transparentCube;

    public static void InitTransparentCube()
    {
        // Repeat calls return early and keep the first texture.
        if (transparentCube != null) { return; }

        Texture2D texture = TextureUtil.CreateTexture(2, 2, new Color(0, 1, 0, (float)0.4));

        transparentCube = GameObject.Find("/StageEditor/TransparentCube");
        transparentCube.transform.Find("Cube") .GetComponent<MeshRenderer>().material.mainTexture = texture;
        transparentCube.transform.Find("CubeX").GetComponent<MeshRenderer>().material.mainTexture = texture;
        transparentCube.transform.Find("CubeY").GetComponent<MeshRenderer>().material.mainTexture = texture;

        transparentCube.SetActive(false);
    }

    public static void SetActive(bool enable)
    {
        if (transparentCube == null) { return; }

        transparentCube.SetActive(enable);
    }

    /// <summary>
    /// Unlike SetActive, this has no null guard, so InitTransparentCube must run first.
    /// </summary>
    public static Vector3 Position
    {
        get
        {
            return transparentCube.transform.position;
        }
        set
        {
            transparentCube.transform.position = value;
        }
    }
}
