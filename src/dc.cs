/*
 * Builds a track of letter planes, obstacles, background props and logos along a waypoint array,
 * and steers a computer-controlled character toward them. Awake reads level settings from an XML
 * text resource named after the loaded level. It also loads the prefabs and the letter material,
 * and makes scene copies of the inspector-assigned background, logo and obstacle prefabs. readXML
 * lays the first stretch of letters and obstacles and marks the track built; each createLetter
 * call then extends it by frequency*2 waypoints, switching between letter turns and obstacle
 * turns. Once the track is built, Update moves cursors through list_Letter and list_obstacles as
 * items pass behind this object or character_computer, places the shadow markers, and hands a
 * target to ControllDalnelia_auto.AI_vector. nextLetters swaps the material and names of the
 * letters under root_letter, and completed_level stops createLetter from spawning further letter
 * planes.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using System.IO;
using System.Collections;
using System.Xml;
using Array = UnityScript.Lang.Array;
using Random = UnityEngine.Random;

[Serializable]
public class dc : MonoBehaviour
{
    /// <summary>
    /// Awake reads this transform's ControllDalnelia_auto component, and Update measures obstacles
    /// and letters against its position and forward direction.
    /// </summary>
    public Transform character_computer;
    public bool random_rotate;
    public Transform[] list_bad_object;
    [NonSerialized]
    public static string COLOR_OBJECT = "Obstacle_Color_Object";
    [NonSerialized]
    public static string BAD_OBJECT = "Obstacle_Bad_Object";
    private Transform Finish_object;
    private bool flow_character;
    public bool IsSample;
    /// <summary>
    /// Added to a non-negative random sideways offset and subtracted from a negative one, pushing
    /// letters and obstacles away from the centre line; it starts at 0 and nothing here changes it.
    /// </summary>
    private float limit_random = 0f;
    private Transform[] points;
    /// <summary>
    /// Both lists hold transforms in spawn order, and the cursors in Update only ever move forward
    /// through them.
    /// </summary>
    private Array list_obstacles;
    private Array list_Letter;
    private GameObject root_letter;
    /// <summary>
    /// Waypoint index of the last section laid: readXML sets it to frequency*7, and each
    /// createLetter call adds frequency*2 before placing anything.
    /// </summary>
    private int index_ = 0;
    /// <summary>
    /// Lower bound of the random draw that picks an obstacle; Awake sets it to the bad object count
    /// minus the XML bad_object value.
    /// </summary>
    private int percent_amount_objects;
    /// <summary>
    /// Waypoint gap between a letter and the obstacle after it; letters are frequency*2 waypoints
    /// apart. The default of 3 is replaced by the XML distance_between_letter value.
    /// </summary>
    private int frequency = 3;
    private float persent_down_speed;
    public Transform[] list_object_background;
    public Transform[] list_logo_background;
    public Material material_logo;
    private string path = "RGresources/Materials/letter/material_";
    private int index_object_background = 0;
    private int amount_object_background = 0;
    private int index_logo_background = 0;
    private string letters_name = "K";
    private string char_letter = string.Empty;
    private int amount_points = 0;
    private int amount_bad_object = 0;
    private GameObject temp_Object;
    private GameObject temp_logo_object;
    private GameObject temp_Particle_Object;
    private GameObject temp_Object_obstacles;
    private Material temp_Material;
    private bool finish_level;
    private bool track_built = false;
    private int index_obstacles_shadow = 0;
    private int index_letter_shadow = 0;
    private int index_obstacles = 0;
    private int index_Letter = 0;
    /// <summary>
    /// Three separate cursors into list_Letter: index_Letter follows character_computer,
    /// index_Letter_for_player follows this object, and index_letter_shadow drives the two letter
    /// shadows.
    /// </summary>
    private int index_Letter_for_player = 0;
    private Transform shadow_obstacle;
    private Transform shadow_Letter_1;
    private Transform shadow_Letter_2;
    private Transform badObject;
    private Transform colorObject;
    private Transform object_Cube;
    private Transform object_m;
    private Transform particle_ObjectWin;
    private ControllDalnelia_auto script_controlleDalnelia_auto;
    /// <summary>
    /// The number of letter turns createLetter takes before an obstacle turn; index_appearLetter
    /// counts calls within the current cycle.
    /// </summary>
    private int frequency_appearLetter = 4;
    private int index_appearLetter = 0;
    public Color blue_color;
    public virtual void Awake ()
    {
        // The component is looked up by its type name, so character_computer must be assigned
        // before Awake runs.
        script_controlleDalnelia_auto = (ControllDalnelia_auto) character_computer.GetComponent ("ControllDalnelia_auto");
        string pname = Application.loadedLevelName;
        // If no asset exists at this path, the defaults stay in place: letter "K", frequency 3,
        // four letter turns per cycle and a bad_object value of 0.
        TextAsset asset = (TextAsset) Resources.Load ("RGresources/xml/" + ScriptGUI.XML_ + pname);
        int bad_object = 0;
        XmlTextReader sr;
        if (asset != null) {
            sr = new XmlTextReader (new StringReader (asset.text));
            // With no resolver, the reader does not fetch external entities or DTDs while parsing.
            sr.XmlResolver = null;
            while (sr.Read ()) {
                if (sr.Name == "Sequence") {
                    letters_name = sr.GetAttribute ("letters");
                    // Only the first character of the letters attribute is kept, so "abc" becomes
                    // "a"; "!" is then renamed "exclam" to match the material file name.
                    letters_name = letters_name [0].ToString ();
                    if (letters_name.Equals ("!"))
                        letters_name = "exclam";
                    char_letter = letters_name;
                }
                if (sr.Name == "FrequenceAppearLetter") {
                    // These values go through int.Parse, so an attribute that is not an integer
                    // throws and ends Awake.
                    frequency_appearLetter = int.Parse (sr.GetAttribute ("frequence"));
                    frequency = int.Parse (sr.GetAttribute ("distance_between_letter"));
                }
                if (sr.Name == "FrequenceAppearObject")
                    bad_object = int.Parse (sr.GetAttribute ("bad_object"));
                if (sr.Name == "EventHitBadObject")
                    persent_down_speed = int.Parse (sr.GetAttribute ("down_speed"));
            }
        }
        // Each of these is a single scene instance that Update or readXML moves around, not a
        // per-item spawn.
        shadow_obstacle = (Transform) Instantiate ((Transform) Resources.Load ("RGresources/prefabs/Shadow_Obstacles", typeof(Transform)), Vector3.zero, Quaternion.identity);
        shadow_Letter_1 = (Transform) Instantiate ((Transform) Resources.Load ("RGresources/prefabs/Shadow_letter_1", typeof(Transform)), Vector3.zero, Quaternion.identity);
        shadow_Letter_2 = (Transform) Instantiate ((Transform) Resources.Load ("RGresources/prefabs/Shadow_letter_2", typeof(Transform)), Vector3.zero, Quaternion.identity);
        colorObject = (Transform) Instantiate ((Transform) Resources.Load ("RGresources/Model/Obstacles/Color_object", typeof(Transform)), Vector3.zero, Quaternion.identity);
        // The letter plane and particle instances act as templates: readXML and createLetter clone
        // them for every letter placed.
        temp_Object = (GameObject) Instantiate ((GameObject) Resources.Load ("RGresources/prefabs/Plane_letter", typeof(GameObject)), Vector3.zero, Quaternion.identity);
        temp_Particle_Object = (GameObject) Instantiate ((GameObject) Resources.Load ("RGresources/prefabs/Particle_Letter", typeof(GameObject)), Vector3.zero, Quaternion.identity);
        particle_ObjectWin = (Transform) Instantiate ((Transform) Resources.Load ("RGresources/prefabs/Particle_object_win", typeof(Transform)), Vector3.zero, Quaternion.identity);
        int x = 500;
        Vector3 position = temp_Object.transform.position;
        // Moves the template plane to x = 500, away from the track, so the template itself is not
        // mistaken for a placed letter.
        temp_Object.transform.position = position = new Vector3 (x, position.y, position.z);
        // Converts letters_name into its material suffix before the material is loaded from path +
        // letters_name.
        detected_letter (letters_name);
        temp_Material = (Material) Resources.Load (path + letters_name, typeof(Material));
        // Length - 1 is the exclusive upper bound of the random pick in createLetter, which leaves
        // room for the index to be incremented once and still point into the array.
        amount_object_background = list_object_background.Length - 1;
        // Replaces each prefab reference with a scene copy, so later Instantiate calls clone these
        // copies.
        for (int j = 0; j < list_object_background.Length; j++)
            list_object_background [j] = (Transform)Instantiate (list_object_background [j], Vector3.zero, Quaternion.identity);
        for (int j = 0; j < list_logo_background.Length; j++) {
            list_logo_background [j] = (Transform)Instantiate (list_logo_background [j], Vector3.zero, Quaternion.identity);
            if (list_logo_background [j].GetChild (0))
                list_logo_background [j].GetChild (0).renderer.material = material_logo;
        }
        for (int j = 0; j < list_bad_object.Length; j++)
            list_bad_object [j] = (Transform)Instantiate (list_bad_object [j], Vector3.zero, Quaternion.identity);
        amount_bad_object = list_bad_object.Length;
        // With 4 bad object prefabs and an XML bad_object of 3, this is 1, and the obstacle draw
        // ranges over 1..6.
        percent_amount_objects = amount_bad_object - bad_object;
    }

    /// <summary>
    /// Stores s as the displayed character and turns letters_name into its material suffix: "a"
    /// gives "A", "A" gives "A_cap", and "exclam" gives "EXCLAM". Strings without lowercase
    /// letters, such as digits, equal their uppercase form and get "_cap".
    /// </summary>
    public virtual void detected_letter (string s)
    {
        char_letter = s;
        if (s.Equals (s.ToUpper ()))
            letters_name = letters_name.ToUpper () + "_cap";
        else
            letters_name = letters_name.ToUpper ();
    }

    /// <summary>
    /// Coroutine that waits one second and then switches every letter under root_letter to the
    /// material for s. It needs readXML to have run first, because root_letter is created there.
    /// Every letter is renamed with the same index_Letter number.
    /// </summary>
    public virtual IEnumerator nextLetters (string s)
    {
        yield return new WaitForSeconds (1f);
        letters_name = s;
        if (letters_name.Equals ("!"))
            letters_name = "exclam";
        detected_letter (letters_name);
        temp_Material = (Material) Resources.Load (path + letters_name, typeof(Material));
        int x = index_Letter;
        foreach (Transform obj_letter in root_letter.transform) {
            obj_letter.renderer.material = temp_Material;
            obj_letter.name = "00" + x + "_Letter_" + char_letter;
        }
    }

    public virtual void Update ()
    {
        // track_built is set only at the end of readXML, so the lists read below exist before this
        // block runs.
        if (track_built) {
            // The cursor is clamped at 0 before it is used as an index.
            if (index_obstacles_shadow < 0)
                index_obstacles_shadow = 0;
            float diss = 0;
            float dis_target = 0;
            Transform tran = null;
            // The method stops here while no obstacle has been spawned, so the letter cursors
            // below do not move either.
            if (list_obstacles.length == 0)
                return;
            if (RuntimeServices.ToBool (list_obstacles [index_obstacles_shadow])) {
                tran = list_obstacles [index_obstacles_shadow] as Transform;
                if (tran != null) {
                    shadow_obstacle.position = tran.position;
                    shadow_obstacle.rotation = Quaternion.LookRotation (-tran.up);
                    // A negative dot product means the obstacle lies behind this transform's
                    // forward direction, so the shadow moves on to the next one; it stops at the
                    // second-to-last entry.
                    if (!(Vector3.Dot (transform.forward, (-transform.position) + tran.position) >= 0))
                        if (index_obstacles_shadow < list_obstacles.length - 2)
                            index_obstacles_shadow++;
                }
            }
            if (RuntimeServices.ToBool (list_Letter [index_letter_shadow])) {
                tran = list_Letter [index_letter_shadow] as Transform;
                if (tran != null) {
                    shadow_Letter_1.position = tran.position;
                    shadow_Letter_1.rotation = Quaternion.LookRotation (-tran.forward);
                    if (!(Vector3.Dot (transform.forward, (-transform.position) + tran.position) >= 0))
                        if (index_letter_shadow < list_Letter.length - 2)
                            index_letter_shadow++;
                } else if (index_letter_shadow < list_Letter.length - 2)
                    index_letter_shadow++;
            }
            // The second letter shadow marks the letter after the current one, and only when that
            // index exists.
            if (index_letter_shadow + 1 <= list_Letter.length - 1 && RuntimeServices.ToBool (list_Letter [index_letter_shadow + 1])) {
                tran = list_Letter [index_letter_shadow + 1] as Transform;
                if (tran != null) {
                    shadow_Letter_2.position = tran.position;
                    shadow_Letter_2.rotation = Quaternion.LookRotation (-tran.forward);
                }
            }
            if (RuntimeServices.ToBool (list_obstacles [index_obstacles])) {
                tran = list_obstacles [index_obstacles] as Transform;
                diss = 0;
                if (tran != null) {
                    // The obstacle cursor moves past obstacles that are behind character_computer,
                    // up to the last index.
                    if (!(Vector3.Dot (character_computer.forward, (-character_computer.position) + tran.position) >= 0))
                        if (index_obstacles < list_obstacles.length - 1)
                            index_obstacles++;
                    // diss is a sum of squared coordinate differences with no square root, so it
                    // is compared against squared values such as the 1000 below.
                    diss = (character_computer.position.x - tran.position.x) * (character_computer.position.x - tran.position.x)
                    + (character_computer.position.x - tran.position.x) * (character_computer.position.x - tran.position.x)
                    + (character_computer.position.z - tran.position.z) * (character_computer.position.z - tran.position.z);
                }
            }
            Transform t = list_Letter [index_Letter_for_player] as Transform;
            float dis = 0;
            if (t != null) {
                // The same passed-behind test, this time against this object rather than
                // character_computer.
                if (!(Vector3.Dot (transform.forward, (-transform.position) + t.position) >= 0))
                    if (index_Letter_for_player < list_Letter.length - 1)
                        index_Letter_for_player++;
                dis = (transform.position.x - t.position.x) * (transform.position.x - t.position.x)
                + (transform.position.x - t.position.x) * (transform.position.x - t.position.x)
                + (transform.position.z - t.position.z) * (transform.position.z - t.position.z);
                Debug.DrawLine (transform.position, t.position, Color.blue);
            } else if (index_Letter_for_player < list_Letter.length - 1)
                index_Letter_for_player++;
            // While flow is on, a letter whose distance measure is under 1000 gets one
            // AutoGetLetter component; the GetComponent check stops it from being added twice.
            if (flow_character && t != null && dis < 1000f && !t.gameObject.GetComponent ("AutoGetLetter")) {
                t.gameObject.AddComponent ("AutoGetLetter");
                AutoGetLetter script_obj = (AutoGetLetter) t.gameObject.GetComponent ("AutoGetLetter");
                script_obj.StartAutoGetLetter (transform, true, t);
            }
            t = list_Letter [index_Letter] as Transform;
            if (t != null) {
                // The computer's letter cursor moves on when its letter is behind
                // character_computer; dis is then recomputed against that letter.
                if (!(Vector3.Dot (character_computer.forward, (-character_computer.position) + t.position) >= 0))
                    if (index_Letter < list_Letter.length - 1)
                        index_Letter++;
                dis = (character_computer.position.x - t.position.x) * (character_computer.position.x - t.position.x)
                + (character_computer.position.x - t.position.x) * (character_computer.position.x - t.position.x)
                + (character_computer.position.z - t.position.z) * (character_computer.position.z - t.position.z);
            }
            // The letter becomes the target only when it is nearer than the obstacle measure. For
            // example, 400 against 900 targets the letter; 1200 against 900 leaves dis_target at 0
            // and tran at the transform last assigned above.
            if (dis < diss) {
                dis_target = dis;
                tran = t;
            }

            // With a dis_target of 0, any non-null tran passes this test, so the distance limit
            // only applies when the letter was chosen.
            if (dis_target < 1000f && tran != null) {
                script_controlleDalnelia_auto.AI_vector (tran);
            }
        }
    }

    /// <summary>
    /// Lays the first stretch of track on waypoints and then sets track_built, which enables
    /// Update. Indices reach frequency*7, so waypoints needs more than frequency*7 entries.
    /// list_logo_background needs at least two entries, and list_object_background at least one.
    /// </summary>
    public virtual void readXML (Transform[] waypoints)
    {
        list_Letter = new Array ();
        GameObject root_color_letter = null;
        GameObject obj_sample_particle = null;
        amount_points = waypoints.Length;
        list_obstacles = new Array ();
        root_letter = new GameObject ("Points");
        points = waypoints;
        // With frequency 3, the loop places letters at waypoints 6, 12 and 18 and obstacles at 9,
        // 15 and 21.
        int i = frequency * 2;
        Transform obj_object_background = null;
        Transform obj_logo_bg = null;
        Material material_ = null;
        Color color;
        while (i <= frequency * 6) {
            // Letter sections use logo entry 1 and obstacle sections use entry 0.
            index_logo_background = 1;
            obj_logo_bg = (Transform) Instantiate (list_logo_background [index_logo_background], Vector3.zero, Quaternion.identity);
            root_color_letter = (GameObject) Instantiate (temp_Object, waypoints [i].position, Quaternion.identity);
            obj_sample_particle = (GameObject) Instantiate (temp_Particle_Object, Vector3.zero, Quaternion.identity);
            // The plane faces against the waypoint's forward direction; the 90-degree turn about x
            // below lays it along the track.
            root_color_letter.transform.rotation = Quaternion.LookRotation (-waypoints [i].forward, waypoints [i].up);
            root_color_letter.renderer.material = temp_Material;
            root_color_letter.transform.Rotate (90, 0, 0);
            root_color_letter.AddComponent (typeof(MeshCollider));
            MeshCollider mesh = (MeshCollider)root_color_letter.GetComponent (typeof(MeshCollider));
            mesh.isTrigger = true;
            // The integer overload of Random.Range excludes its upper bound, so rex is -2, -1, 0
            // or 1 before limit_random is applied.
            float rex = Random.Range (-2, 2);
            if (rex >= 0)
                rex += limit_random; else
                rex -= limit_random;
            root_color_letter.transform.position += rex * root_color_letter.transform.right;
            root_color_letter.transform.position += -1.5f * root_color_letter.transform.forward;
            string temp_s = temp_Material.name;
            temp_s = temp_s.Replace ("(Clone)", string.Empty);
            root_color_letter.transform.name = "00" + i + "_Letter_" + char_letter;
            root_color_letter.transform.parent = root_letter.transform;
            obj_sample_particle.transform.parent = root_color_letter.transform;
            obj_sample_particle.transform.localPosition = Vector3.zero;
            // Waypoints whose name contains "_Non" get no background prop.
            if (!waypoints [i].name.Contains ("_Non")) {
                obj_object_background = (Transform) Instantiate (list_object_background [index_object_background], Vector3.zero, Quaternion.identity);
                obj_object_background.position = points [i].transform.position;
                // set back background
                obj_object_background.transform.position += obj_object_background.transform.forward * (-22);
                obj_object_background.transform.position += obj_object_background.transform.right * (-14);
                // Each channel is at least 0.2, so props are never near-black; all materials of
                // the first child share one color.
                color = new Color (Random.Range (0.2f, 1f), Random.Range (0.2f, 1f), Random.Range (0.2f, 1f));
                foreach (Material obj in obj_object_background.GetChild (0).renderer.materials) {
                    material_ = obj;
                    material_.color = color;
                }
                if (random_rotate)
                    obj_object_background.Rotate (0, Random.Range (-1f, 1f) * 360, 0);
            }
            if (!IsSample) {
                obj_logo_bg.position = points [i].transform.position;
                // Parenting and then zeroing the local rotation copies the waypoint's rotation;
                // moving the logo up to the waypoint's grandparent keeps that world pose.
                obj_logo_bg.parent = points [i].transform;
                obj_logo_bg.localRotation = Quaternion.identity;
                obj_logo_bg.parent = points [i].transform.parent.parent;
                obj_logo_bg.Rotate (0, 90, 0);
            }
            list_Letter.Add (root_color_letter.transform);
            index_logo_background = 0;
            obj_logo_bg = (Transform) Instantiate (list_logo_background [index_logo_background], Vector3.zero, Quaternion.identity);
            // The second logo stands at the obstacle's waypoint, as the second background does.
            if (!IsSample) {
                obj_logo_bg.position = points [i + frequency].transform.position;
                obj_logo_bg.parent = points [i + frequency].transform;
                obj_logo_bg.localRotation = Quaternion.identity;
                obj_logo_bg.parent = points [i + frequency].transform.parent.parent;
                obj_logo_bg.Rotate (0, 90, 0);
            }
            rex = Random.Range (-2, 2);
            if (rex >= 0)
                rex += limit_random; else
                rex -= limit_random;
            string name_bad_object = COLOR_OBJECT;
            // The draw covers percent_amount_objects up to percent_amount_objects +
            // amount_bad_object + 1. Below amount_bad_object it picks that bad object, and from
            // amount_bad_object to amount_bad_object + 2 it picks colorObject. The index stays
            // non-negative only while the XML bad_object is at most amount_bad_object.
            int rex_bad_object = percent_amount_objects + Random.Range (0, amount_bad_object + 2);
            if (rex_bad_object >= amount_bad_object && rex_bad_object <= amount_bad_object + 2)
                object_m = colorObject;
            else if (rex_bad_object < amount_bad_object) {
                object_m = list_bad_object [rex_bad_object];
                name_bad_object = BAD_OBJECT;
            } else if (rex_bad_object > amount_bad_object + 2)
                object_m = null;
            if (object_m) {
                // Obstacles sit frequency waypoints after their letter.
                root_color_letter = (GameObject) Instantiate (object_m.gameObject, waypoints [i + frequency].position, Quaternion.identity);
                root_color_letter.AddComponent (typeof(MeshCollider));
                mesh = (MeshCollider)root_color_letter.GetComponent (typeof(MeshCollider));
                mesh.isTrigger = true;
                // Fade_Object is added by type name, next to the trigger collider.
                root_color_letter.AddComponent ("Fade_Object");
                root_color_letter.transform.rotation = Quaternion.LookRotation (-waypoints [i + frequency].forward, waypoints [i + frequency].up);
                root_color_letter.transform.Rotate (90, 0, 0);
                root_color_letter.transform.position += rex * root_color_letter.transform.right;
                root_color_letter.transform.position += -1.5f * root_color_letter.transform.forward;
                root_color_letter.transform.name = name_bad_object;
                list_obstacles.Add (root_color_letter.transform);
            }
            if (!waypoints [i + frequency].name.Contains ("_Non")) {
                // Inside readXML, index_object_background stays 0 unless createLetter has already
                // changed it.
                obj_object_background = (Transform) Instantiate (list_object_background [index_object_background], Vector3.zero, Quaternion.identity);
                obj_object_background.position = points [i + frequency].transform.position;
                // set back ground
                obj_object_background.transform.position += obj_object_background.transform.forward * (22);
                obj_object_background.transform.position += obj_object_background.transform.right * (14);
                color = new Color (Random.Range (0.2f, 1f), Random.Range (0.2f, 1f), Random.Range (0.2f, 1f));
                foreach (Material obj in obj_object_background.GetChild (0).renderer.materials) {
                    material_ = obj;
                    material_.color = color;
                }
                if (random_rotate)
                    obj_object_background.Rotate (0, Random.Range (-1f, 1f) * 360, 0);
            }

            i += frequency * 2;
        }
        track_built = true;
        // With frequency 3 this is 21, the last obstacle waypoint placed above, so the first
        // createLetter call places its section at 27.
        index_ = frequency * 7;

        // The finish marker is found by the object name "check_flag" and given a Detect_win
        // component that receives this transform and character_computer.
        Finish_object = GameObject.Find ("check_flag").transform;
        if (Finish_object) {
            Finish_object.gameObject.AddComponent ("Detect_win");
            particle_ObjectWin.position = Finish_object.position;
            particle_ObjectWin.rotation = Quaternion.LookRotation (Finish_object.forward, Finish_object.up);
            // The win particle sits 5 units above the flag along its own up axis.
            particle_ObjectWin.position = particle_ObjectWin.position + particle_ObjectWin.up * 5;
            Detect_win script = (Detect_win)Finish_object.GetComponent ("Detect_win");
            script.Detect (transform, character_computer);
        }
    }

    public virtual void completed_level ()
    {
        // createLetter checks this flag and stops spawning letter planes; it still places
        // backgrounds and logos.
        finish_level = true;
    }

    /// <summary>
    /// Extends the track by one section per call and does nothing once index_ reaches
    /// amount_points.
    /// </summary>
    public virtual void createLetter ()
    {
        // The random index is at most Length - 2, so the increment before the second background
        // still points into the array.
        index_object_background = UnityEngine.Random.Range (0, amount_object_background);
        index_ += (frequency * 2);
        float z = 0;
        index_appearLetter++;
        Transform obj_object_background = null;
        // The logo is copied only where it is placed, below.
        Transform obj_logo_bg = list_logo_background [index_logo_background];
        Material material_ = null;
        Color color;
        if (index_ < amount_points) {
            GameObject root_color_letter, obj_sample_particle;
            MeshCollider mesh;
            string temp_s;

            // With frequency_appearLetter 4, calls 1–4 are letter turns, calls 5–6 are obstacle
            // turns, and call 6 resets the counter. A value of 5 or more gives a single obstacle
            // turn per cycle.
            if (index_appearLetter <= frequency_appearLetter) {
                // This value only takes effect on the next call, because obj_logo_bg was read
                // above from the previous call's value.
                index_logo_background = 1;
                if (!finish_level) {
                    root_color_letter = (GameObject) Instantiate (temp_Object, points [index_].position, Quaternion.identity);
                    obj_sample_particle = (GameObject) Instantiate (temp_Particle_Object, Vector3.zero, Quaternion.identity);
                    root_color_letter.transform.rotation = Quaternion.LookRotation (-points [index_].forward, points [index_].up);
                    root_color_letter.renderer.material = temp_Material;
                    root_color_letter.transform.Rotate (90, 0, 0);
                    root_color_letter.AddComponent (typeof(MeshCollider));
                    mesh = (MeshCollider)root_color_letter.GetComponent (typeof(MeshCollider));
                    mesh.isTrigger = true;
                    z = Random.Range (-2, 2);
                    if (z >= 0)
                        z += limit_random; else
                        z -= limit_random;
                    root_color_letter.transform.position += z * root_color_letter.transform.right;
                    root_color_letter.transform.position += -1.5f * root_color_letter.transform.forward;
                    list_Letter.Add (root_color_letter.transform);
                    temp_s = temp_Material.name;
                    temp_s = temp_s.Replace ("(Clone)", string.Empty);
                    // The number in the name is the waypoint index, matching the naming used in
                    // readXML.
                    root_color_letter.transform.name = "00" + index_ + "_Letter_" + char_letter;
                    root_color_letter.transform.parent = root_letter.transform;
                    obj_sample_particle.transform.parent = root_color_letter.transform;
                    obj_sample_particle.transform.localPosition = Vector3.zero;
                }

                if (!points [index_].name.Contains ("_Non")) {
                    obj_object_background = (Transform) Instantiate (list_object_background [index_object_background], Vector3.zero, Quaternion.identity);
                    obj_object_background.position = points [index_].transform.position;
                    // set back background
                    obj_object_background.transform.position += obj_object_background.transform.forward * (-22);
                    obj_object_background.transform.position += obj_object_background.transform.right * (-14);
                    obj_object_background.transform.rotation = Quaternion.LookRotation (points [index_].forward, points [index_].up);
                    color = new Color (Random.Range (0.2f, 1f), Random.Range (0.2f, 1f), Random.Range (0.2f, 1f));
                    foreach (Material obj in obj_object_background.GetChild (0).renderer.materials) {
                        material_ = obj;
                        material_.color = color;
                    }
                    if (random_rotate)
                        obj_object_background.Rotate (0, Random.Range (-1f, 1f) * 360, 0);

                    // Sample tracks get the background on one side of the waypoint only; otherwise
                    // the next prop entry is placed on the opposite side.
                    if (!IsSample) {
                        if (index_object_background == list_object_background.Length)
                            index_object_background--;
                        else
                            index_object_background++;
                        obj_object_background = (Transform) Instantiate (list_object_background [index_object_background], Vector3.zero, Quaternion.identity);
                        obj_object_background.position = points [index_].transform.position;
                        // set back background
                        obj_object_background.transform.position += obj_object_background.transform.forward * 22;
                        obj_object_background.transform.position += obj_object_background.transform.right * 14;
                        obj_object_background.transform.rotation = Quaternion.LookRotation (points [index_].forward, points [index_].up);
                        color = new Color (Random.Range (0.2f, 1f), Random.Range (0.2f, 1f), Random.Range (0.2f, 1f));
                        foreach (Material obj in obj_object_background.GetChild (0).renderer.materials) {
                            material_ = obj;
                            material_.color = color;
                        }
                        if (random_rotate)
                            obj_object_background.Rotate (0, Random.Range (-1f, 1f) * 360, 0);
                    }
                }


                // Clones the selected logo at the letter waypoint using the same parenting steps
                // as readXML, turned -90 degrees here and +90 in obstacle turns.
                obj_logo_bg = (Transform) Instantiate (obj_logo_bg, Vector3.zero, Quaternion.identity);
                obj_logo_bg.position = points [index_].transform.position;
                obj_logo_bg.parent = points [index_].transform;
                obj_logo_bg.localRotation = Quaternion.identity;
                obj_logo_bg.parent = points [index_].transform.parent.parent;
                obj_logo_bg.Rotate (0, -90, 0);
            } else {
                index_logo_background = 0;
                // Obstacle turns stop 30 points before the end, which keeps index_ + frequency in
                // range while frequency is below 30.
                if (index_ < amount_points - 30) {
                    z = Random.Range (-2, 2);
                    if (z >= 0)
                        z += limit_random; else
                        z -= limit_random;
                    // The counter resets only after the sixth call of a cycle and only inside this
                    // guard, so near the end of the track the cycle no longer restarts.
                    if (index_appearLetter > 5)
                        index_appearLetter = 0;
                    string name_bad_object = COLOR_OBJECT;
                    int rex_bad_object = percent_amount_objects + Random.Range (0, amount_bad_object + 2);
                    if (rex_bad_object >= amount_bad_object && rex_bad_object <= amount_bad_object + 2)
                        object_m = colorObject;
                    else if (rex_bad_object < amount_bad_object) {
                        object_m = list_bad_object [rex_bad_object];
                        name_bad_object = BAD_OBJECT;
                    } else if (rex_bad_object > amount_bad_object + 2)
                        object_m = null;
                    if (object_m) {
                        // Uses the same draw and obstacle setup as readXML, placed frequency
                        // waypoints ahead of index_.
                        root_color_letter = (GameObject) Instantiate (object_m.gameObject, points [index_ + frequency].position, Quaternion.identity);
                        root_color_letter.AddComponent (typeof(MeshCollider));
                        mesh = (MeshCollider)root_color_letter.GetComponent (typeof(MeshCollider));
                        mesh.isTrigger = true;
                        root_color_letter.AddComponent ("Fade_Object");
                        root_color_letter.transform.rotation = Quaternion.LookRotation (-points [index_ + frequency].forward, points [index_ + frequency].up);
                        root_color_letter.transform.Rotate (90, 0, 0);
                        root_color_letter.transform.position += z * root_color_letter.transform.right;
                        root_color_letter.transform.position += -1.5f * root_color_letter.transform.forward;
                        root_color_letter.transform.name = name_bad_object;
                        list_obstacles.Add (root_color_letter.transform);
                    }
                    if (!points [index_].name.Contains ("_Non")) {
                        obj_object_background = (Transform) Instantiate (list_object_background [index_object_background], Vector3.zero, Quaternion.identity);
                        obj_object_background.position = points [index_].transform.position;
                        // set back background
                        obj_object_background.transform.position += obj_object_background.transform.forward * (22);
                        obj_object_background.transform.position += obj_object_background.transform.right * (14);
                        obj_object_background.transform.rotation = Quaternion.LookRotation (points [index_].forward, points [index_].up);
                        color = new Color (Random.Range (0.2f, 1f), Random.Range (0.2f, 1f), Random.Range (0.2f, 1f));
                        foreach (Material obj in obj_object_background.GetChild (0).renderer.materials) {
                            material_ = obj;
                            material_.color = color;
                        }
                        if (random_rotate)
                            obj_object_background.Rotate (0, Random.Range (-1f, 1f) * 360, 0);

                        // The mirrored second prop goes on the negative side here, the reverse of
                        // the letter turn's order.
                        if (!IsSample) {
                            if (index_object_background == list_object_background.Length)
                                index_object_background--;
                            else
                                index_object_background++;
                            obj_object_background = (Transform) Instantiate (list_object_background [index_object_background], Vector3.zero, Quaternion.identity);
                            obj_object_background.position = points [index_].transform.position;
                            // set back background
                            obj_object_background.transform.position += obj_object_background.transform.forward * (-22);
                            obj_object_background.transform.position += obj_object_background.transform.right * (-14);
                            obj_object_background.transform.rotation = Quaternion.LookRotation (points [index_].forward, points [index_].up);
                            color = new Color (Random.Range (0.2f, 1f), Random.Range (0.2f, 1f), Random.Range (0.2f, 1f));
                            foreach (Material obj in obj_object_background.GetChild (0).renderer.materials) {
                                material_ = obj;
                                material_.color = color;
                            }
                            if (random_rotate)
                                obj_object_background.Rotate (0, Random.Range (-1f, 1f) * 360, 0);
                        }
                    }

                    obj_logo_bg = (Transform) Instantiate (obj_logo_bg, Vector3.zero, Quaternion.identity);
                    obj_logo_bg.position = points [index_].transform.position;
                    obj_logo_bg.parent = points [index_].transform;
                    obj_logo_bg.localRotation = Quaternion.identity;
                    obj_logo_bg.parent = points [index_].transform.parent.parent;
                    obj_logo_bg.Rotate (0, 90, 0);
                }
            }
        }
    }

    public virtual void ApplyFlow (bool f)
    {
        // Update only starts AutoGetLetter on nearby letters while this flag is true.
        flow_character = f;
    }

    public virtual int getFrequence ()
    {
        // Returns the letter-to-obstacle waypoint gap read from the XML, or 3 by default.
        return frequency;
    }

    public virtual float getPersentDownSpeed ()
    {
        // Returns one tenth of the XML down_speed value, so a down_speed of 30 gives 3.
        return persent_down_speed * 10 / 100;
    }
}
