/*
 * Moves a camera between preset viewpoints. Each target gives a point, an offset subtracted from
 * it, and a Quaternion whose x, y and z are read as Euler degrees. switchPos starts a move, and
 * Update eases position and rotation until the camera is within 0.01 units. It then stops and, for
 * target 0, enables the orbit camera.
 */
using System;
using UnityEngine;

[Serializable]
public class target
{
    public string name;

    public Transform point;

    public Vector3 Offset;

    public Quaternion rotateCam;
}

[Serializable]
public class UICameraFocus : MonoBehaviour
{
    public GameObject cam;

    public target[] targets;

    public bool move;

    public int currentObject;

    public CameraOrbit orbitCam;

    public virtual void switchPos(int num)
    {
        currentObject = num;
        move = true;
    }

    public virtual void onCamorbit()
    {
        ((Behaviour)orbitCam).enabled = true;
    }

    public virtual void Update()
    {
        if (move)
        {
            // The blend factor 0.05 * deltaTime * 70 is about 0.058 at 60 fps, so each frame
            // covers roughly 6% of the remaining distance.
            cam.transform.position = Vector3.Slerp(cam.transform.position, (targets[currentObject].point.transform.position - targets[currentObject].Offset), 0.05f * Time.deltaTime * 70);
            cam.transform.rotation = Quaternion.Slerp(cam.transform.rotation, Quaternion.Euler(targets[currentObject].rotateCam.x, targets[currentObject].rotateCam.y, targets[currentObject].rotateCam.z), 0.05f * Time.deltaTime * 70);
            // Only distance ends the move, so the rotation may not have fully reached its goal
            // when it stops.
            if (!((float)Vector3.Distance(cam.transform.position, (targets[currentObject].point.transform.position - targets[currentObject].Offset)) >= 0.01f))
            {
                move = false;
                if (currentObject == 0)
                {
                    onCamorbit();
                }
            }
        }
    }
}
