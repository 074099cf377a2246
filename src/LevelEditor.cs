/*
 * Builds a level from a strip of prefab parts, either by hand or by replaying a saved list of part
 * ids. Each part is spawned under the mover, then dropped onto rootObject, and its id is added to
 * LocationData with "|" between ids. saveMap writes that string as a single line, and loadMap
 * reads the first line back and replays each id in turn. While building, the mover eases left by
 * deltaPos per part in Update; while loading, it jumps at once.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// One catalog entry: the prefab spawned for a part id, along with name, price, access and count
/// fields.
/// </summary>
[Serializable()]
public class figure {
    public string name;
    public int price;
    public GameObject prefab;
    public bool access;
    public int count;
}


[Serializable()]
public class LevelEditor : MonoBehaviour {
    /// <summary>
    /// Catalog indexed by part id; every id stored in a map must be a valid index into this array.
    /// </summary>
    public figure[] parts;
    public GameObject mover;
    private Vector3 newPos;
    private bool move;
    public UnityScript.Lang.Array figureOnLocation;
    public Transform rootObject;
    public GameObject currentObject;
    public int NumberOfLastFigure;
    public int NumberOfCurrentOb;
    private string LocationData;
    public bool build;
    public float deltaPos;
    
    public LevelEditor() => figureOnLocation = new UnityScript.Lang.Array();

    public virtual void Start() {
        if (build)
            createMoverObject(0, false, false);
        else
            loadMap("1");
        // Only x is set later, so y and z are copied now to keep the mover's height and depth
        // while it slides.
        newPos.y = mover.transform.position.y;
        newPos.z = mover.transform.position.z;
    }

    private void loadAvailibleFigures() { }

    public virtual void Update() {
        if (move) {
            // A Lerp factor of 0.5 halves the remaining gap each frame, and the move ends once the
            // positions compare equal within Vector3's small tolerance.
            if (mover.transform.position != newPos)
                mover.transform.position = Vector3.Lerp(mover.transform.position, newPos, 0.5f);
            else
                move = false;
        }
    }

    public virtual object loadMap(string id) {
        // The file path is persistentDataPath + "/L" + id + ".kod", so id "1" reads L1.kod; when
        // the file is missing, nothing is placed.
        if (System.IO.File.Exists(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(UnityEngine.Application.persistentDataPath, "/L"), id), ".kod"))) {
            string[] data = System.IO.File.ReadAllLines(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(UnityEngine.Application.persistentDataPath, "/L"), id), ".kod"));
            // Only the first line is used: "3|0|5" places parts 3, 0 and 5, in that order.
            string[] units = data[0].Split(new string[] { "|" }, StringSplitOptions.None);
            for (int i = 0; i < UnityScript.Lang.Extensions.get_length(units); i++) {
                createMoverObject(Convert.ToInt32(units[i]), false, true);
                // Passing false records the id without spawning a follow-up part.
                dropObject(false);
            }
        } else
            return null;
        return null;
    }

    public virtual void saveMap(int id) {
        string[] value = new string[] { LocationData };
        System.IO.File.WriteAllLines(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(UnityEngine.Application.persistentDataPath, "/L"), id), ".kod"), value);
    }

    public virtual void dropObject(bool getNew) {
        // worldPositionStays keeps the part where the mover left it, while taking it out of any
        // later mover motion.
        currentObject.transform.SetParent(rootObject.transform, true);
        // The first id goes in without a leading separator.
        if (String.IsNullOrEmpty(LocationData))
            LocationData = RuntimeServices.op_Addition(LocationData, RuntimeServices.op_Addition(String.Empty, NumberOfCurrentOb));
        else
            LocationData = RuntimeServices.op_Addition(LocationData, RuntimeServices.op_Addition("|", NumberOfCurrentOb));
        // While building, a new copy of the same part is spawned and the mover slides on, so one
        // part is always held ready.
        if (getNew == true)
            createMoverObject(NumberOfCurrentOb, true, false);
    }

    /// <summary>
    /// Swaps the held part for a new part of id num without moving the mover.
    /// </summary>
    public virtual void chooseObject(int num) {
        LevelEditor editor = this;
        editor.deleteObject();
        createMoverObject(num, false, false);
        NumberOfCurrentOb = num;
    }

    private void deleteObject() => UnityEngine.Object.Destroy(currentObject);

    /// <summary>
    /// Each new part starts at the mover's origin and sets NumberOfCurrentOb itself.
    /// </summary>
    public virtual void createMoverObject(int id, bool moveCurrent, bool loadingMap) {
        bool shouldMove = true;
        currentObject = UnityEngine.Object.Instantiate(parts[id].prefab) as GameObject;
        NumberOfCurrentOb = id;
        currentObject.transform.SetParent(mover.transform, true);
        currentObject.transform.localPosition = new Vector3(0, 0, 0);
        if (loadingMap == true) {
            // While loading, the mover shifts by deltaPos at once for each part, so a map of n
            // parts moves it n times deltaPos.
            mover.gameObject.transform.position = new Vector3(mover.gameObject.transform.position.x - deltaPos, mover.gameObject.transform.position.y, mover.gameObject.transform.position.z);
        } else if (moveCurrent == shouldMove) {
            newPos.x = mover.gameObject.transform.position.x - deltaPos;
            move = true;
        }
        NumberOfLastFigure++;
    }
}
