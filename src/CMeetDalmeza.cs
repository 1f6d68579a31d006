/*
 * Runs a two-view character screen: an overview of seven animated characters with name labels, and
 * a single-character view with back, previous/next and, when CLevel.staticLevel allows, a play
 * button that sets static launch fields and loads an intro scene. Start loads assets, waits half a
 * second, then sets isLoading, which gates OnGUI and every finger handler. OnGUI draws the buttons
 * and, no more often than every 0.1 s, restarts one character's clip from a shuffled order.
 * Finger-down stores the pressed button in intChoose, finger-move keeps or clears it, and
 * finger-up acts only on a release over that same button.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CMeetDalmeza : MonoBehaviour {

    /// <summary>
    /// The seven character models, found by their scene names in Start. All but pinkABooFBX are
    /// renamed there with a trailing 0, and from then on the last character of each name works as a
    /// state flag for the content-view animation in OnGUI: 1 after a Waving start, 0 after a Jump
    /// start. A later lookup by the original scene name will not find these six objects.
    /// </summary>
    private GameObject redRoseyFBX;
    private GameObject mangoFBX;
    private GameObject yahooeyFBX;
    private GameObject dalneliaFBX;
    private GameObject kaBlueyFBX;
    private GameObject violettaFBX;
    private GameObject pinkABooFBX;
    /// <summary>
    /// Flat companions of the models; each carries the Ani2D component that Start configures with
    /// the matching model as its ObjectAnimation. reloadAll and loadAnimation always change a model
    /// and its plane together, activating, hiding and placing both, so the pairs stay in step.
    /// </summary>
    private GameObject planeRedRoseyFBX;
    private GameObject planeMangoFBX;
    private GameObject planeYahooeyFBX;
    private GameObject planeDalneliaFBX;
    private GameObject planeKaBlueyFBX;
    private GameObject planeViolettaFBX;
    private GameObject planePinkABooFBX;
    /// <summary>
    /// The "Background Image" object. Its guiTexture texture is replaced by reloadAll with the
    /// overview background and by loadAnimation with the selected character's background.
    /// </summary>
    private GameObject plane;

    /// <summary>
    /// Last touch position flipped vertically with Screen.height - y so it can be tested against
    /// GUI rects, whose origin is the top-left corner. Every finger handler overwrites it before
    /// its hit tests, so it never carries a position from one event into the next.
    /// </summary>
    private Vector2 vector2MoveOver;

    //Button images
    private GUIStyle buttonStyle;

    private bool click;

    //floatTime
    private float floatTime;

    //Random animation
    private int[] intRandom;
    /// <summary>
    /// Position in intRandom of the next character OnGUI will animate. It counts up by one per
    /// animation step; when it reaches intRandom.Length, resetRandomAnimtion draws a new order and
    /// sets it back to 0, so OnGUI only ever reads slots 0 to 5.
    /// </summary>
    private int intIndex;

    //Vector2 value for eage of images
    private Vector2 point_RedRosie, point_Mango, point_Yahooey, point_Dalnelia, point_Kabluey, point_Violetta, point_Pinkaboo;

    /* Button Id */
    public int BT_HOME = 0;
    /// <summary>
    /// Button ids stored in intChoose and compared by OnGUI and all three finger handlers. -1 is
    /// not one of them and means no button is held. HOME, NEXT, PREV and PLAY are tested in the
    /// content view, HOME and the character and purchase ids in the overview; boolContent decides
    /// which set of rects is checked.
    /// </summary>
    public int BT_NEXT = 1;
    public int BT_PREV = 2;
    public int BT_PLAY = 3;
    private int BT_RED_ROSIE = 4;
    private int BT_MANGO = 5;
    private int BT_YAHOOEY = 6;
    private int BT_DALNELIA = 7;
    private int BT_KABLUEY = 8;
    private int BT_VIOLETTA = 9;
    private int BT_PINKABOO = 10;
    /// <summary>
    /// Only reachable while CLoadingPage.iUnlock == 0, the same condition under which OnGUI draws
    /// the purchase button.
    /// </summary>
    private int BT_PURCHASE = 11;

    //Content textures
    private Texture btnBack;
    /// <summary>
    /// btnBackOver's size defines the home/back hit rect at (15, 15) in every finger handler and in
    /// both views, while the content view draws btnBackContent at that spot.
    /// </summary>
    private Texture btnBackOver;
    private Texture btnBackContent;
    private Texture btnBackContentOver;
    private Texture btnNext;
    private Texture btnNextOver;
    private Texture btnPrev;
    private Texture btnPrevOver;
    /// <summary>
    /// Played through this object's AudioSource when PinkaBoo's collider is touched or dragged
    /// over; the clip is assigned and played only while the source is idle, so repeated touches do
    /// not restart it.
    /// </summary>
    private AudioClip audio_pinkapoo;
    private bool flag_audio_pinkapoo;

    //Content textures
    private Texture btnPlay;
    private Texture btnPlayOver;

    //Content textures
    private Texture btnRedRosey;
    private Texture btnRedRosey_over;

    private Texture btnMango;
    private Texture btnMango_over;

    private Texture btnYahooey;
    private Texture btnYahooey_over;

    private Texture btnDalnelia;
    private Texture btnDalnelia_over;

    private Texture btnKabluey;
    private Texture btnKabluey_over;

    private Texture btnVioletta;
    private Texture btnVioletta_over;

    private Texture btnPinkaboo;
    private Texture btnPinkaboo_over;

    /// <summary>
    /// Button currently held, one of the BT_ ids, or -1. Finger-down sets it, finger-move keeps it
    /// only while the finger stays on that same button, and finger-up acts only if it still
    /// matches, clearing it in every path. OnGUI draws the _over texture for whichever button it
    /// names.
    /// </summary>
    private int intChoose = -1;

    //Trang thai dang load mouse
    private bool isLoading;

    private bool flag_all = false;

    /// <summary>
    /// Sibling component found in Start; supplies the background voice, the button click sound,
    /// text hiding and the fade coroutine. Most calls to it here have no null check, so this
    /// GameObject must carry a ClsStoryText component.
    /// </summary>
    private ClsStoryText clsStoryText;

    /// <summary>
    /// false while the overview of all characters and labels is shown, true in the single-character
    /// view. Releasing on a label sets it to true and reloadAll sets it back to false. OnGUI reads
    /// it both for drawing and to choose between Waving-only and Waving/Jump alternation.
    /// </summary>
    private bool boolContent = false;

    /// <summary>
    /// Selected character in the content view: 1 Red Rosey, 2 Mango, 3 Yahooey, 4 Dalnelia, 5
    /// KaBluey, 6 Violetta, 7 PinkaBoo. A value of -1 means none has been chosen yet. The same
    /// numbering is used by loadAnimation, wavingAnimation, the play-button checks and the scene
    /// launch.
    /// </summary>
    private int Style = -1;

    /// <summary>
    /// Ani2D components taken from the Plane* objects. Start gives each its model and starting clip
    /// name; whenever OnGUI or a touch handler starts Waving or Jump on a model, it writes the same
    /// clip name into the matching NameAnimation so the two stay equal.
    /// </summary>
    private Ani2D aniDalnelia;
    private Ani2D aniKabluey;
    private Ani2D aniMango;
    private Ani2D aniRedrosie;
    private Ani2D aniVioletta;
    private Ani2D aniYahooey;
    private Ani2D aniPinkAboo;

    /// <summary>
    /// Loaded from the HomeScreen texture folder rather than MeetDalmeza. The purchase button's
    /// rect uses btnPurchase's size for both the normal and the highlighted texture.
    /// </summary>
    private Texture btnPurchase, btnPurchaseOver;
    /// <summary>
    /// Purchase component on this GameObject. Every finger handler forwards the event to it first
    /// and stops if it reports handling it; while its isInAppPurchase flag is set, the handlers
    /// ignore all other input on this screen.
    /// </summary>
    private ClsInAppPurchase clsInAppPurchase;

    /// <summary>
    /// Coroutine started by Unity. It loads every texture and finds the scene objects first, yields
    /// for 0.5 seconds, and only then sets isLoading, starts the background voice, lays out the
    /// overview and records label anchor points. Until isLoading is true, OnGUI returns at once and
    /// the finger handlers ignore input, so nothing reads these fields before they are assigned.
    /// </summary>
    public virtual IEnumerator Start() {
        isLoading = false;
        Debug.Log("0000000000 meet dalmezas");
        intChoose = -1;
        buttonStyle = new GUIStyle();

        clsInAppPurchase = (ClsInAppPurchase)this.GetComponent("ClsInAppPurchase");

        btnPurchase = (Texture2D)Resources.Load("GUIresources/HomeScreen/purchase_btn", typeof(Texture2D));
        btnPurchaseOver = (Texture2D)Resources.Load("GUIresources/HomeScreen/purchase_btn_over", typeof(Texture2D));

        btnRedRosey = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/red_rosey", typeof(Texture2D));
        btnRedRosey_over = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/red_rosey_over", typeof(Texture2D));

        btnMango = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/mango", typeof(Texture2D));
        btnMango_over = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/mango_over", typeof(Texture2D));

        btnYahooey = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/yahooey", typeof(Texture2D));
        btnYahooey_over = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/yahooey_over", typeof(Texture2D));

        btnDalnelia = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/dalnelia", typeof(Texture2D));
        btnDalnelia_over = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/dalnelia_over", typeof(Texture2D));

        btnKabluey = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/kabluey", typeof(Texture2D));
        btnKabluey_over = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/kabluey_over", typeof(Texture2D));

        btnVioletta = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/violetta", typeof(Texture2D));
        btnVioletta_over = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/violetta_over", typeof(Texture2D));

        btnPinkaboo = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/pinkaboo", typeof(Texture2D));
        btnPinkaboo_over = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/pinkaboo_over", typeof(Texture2D));

        audio_pinkapoo = (AudioClip)Resources.Load("GUIresources/MP3/Effect/PINKABOO BARK copy 2", typeof(AudioClip));

        btnBack = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/home_button", typeof(Texture2D));
        btnBackOver = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/home_button_over", typeof(Texture2D));

        click = false;

        clsStoryText = (ClsStoryText)this.gameObject.GetComponent("ClsStoryText");

        //GameObject FBX
        plane = GameObject.Find("Background Image");
        // The planes are stored here and looked up again by the same names just below to fetch
        // their Ani2D components; none of the plane names is changed anywhere in this class.
        planeDalneliaFBX = GameObject.Find("PlaneDalnelia");
        planeKaBlueyFBX = GameObject.Find("PlaneKabluey");
        planeRedRoseyFBX = GameObject.Find("PlaneRedrosie");
        planeViolettaFBX = GameObject.Find("PlaneVioletta");
        planeYahooeyFBX = GameObject.Find("PlaneYahooey");
        planeMangoFBX = GameObject.Find("PlaneMango");
        planePinkABooFBX = GameObject.Find("PlanePinkAboo");

        aniDalnelia = GameObject.Find("PlaneDalnelia").GetComponent("Ani2D") as Ani2D;
        aniKabluey = GameObject.Find("PlaneKabluey").GetComponent("Ani2D") as Ani2D;
        aniMango = GameObject.Find("PlaneMango").GetComponent("Ani2D") as Ani2D;
        aniRedrosie = GameObject.Find("PlaneRedrosie").GetComponent("Ani2D") as Ani2D;
        aniVioletta = GameObject.Find("PlaneVioletta").GetComponent("Ani2D") as Ani2D;
        aniYahooey = GameObject.Find("PlaneYahooey").GetComponent("Ani2D") as Ani2D;
        aniPinkAboo = GameObject.Find("PlanePinkAboo").GetComponent("Ani2D") as Ani2D;

        // PinkaBoo plays PinkaBoo_vui once here; OnGUI restarts that clip whenever it has stopped,
        // so it keeps running for as long as the screen is loaded, in both views.
        pinkABooFBX = GameObject.Find("PinkABoo");
        pinkABooFBX.animation.wrapMode = WrapMode.Once;
        pinkABooFBX.animation["PinkaBoo_vui"].speed = 1;
        pinkABooFBX.animation.Play("PinkaBoo_vui");

        // Each of the other six models is found by its scene name, set to play Waving once, and
        // then renamed with a trailing 0. The find must come before the rename. Suffix 0 means no
        // Waving has been started by OnGUI yet, so in the content view the first step for this
        // character starts Waving rather than Jump.
        redRoseyFBX = GameObject.Find("RedRosey_Jumping_Waving");
        redRoseyFBX.animation["Waving"].wrapMode = WrapMode.Once;
        redRoseyFBX.animation["Waving"].speed = 1;
        redRoseyFBX.animation.Play("Waving");
        redRoseyFBX.name = "redRoseyFBX0";

        mangoFBX = GameObject.Find("Mango_Jumping_Waving");
        mangoFBX.animation["Waving"].wrapMode = WrapMode.Once;
        mangoFBX.animation["Waving"].speed = 1;
        mangoFBX.animation.Play("Waving");
        mangoFBX.name = "mangoFBX0";

        yahooeyFBX = GameObject.Find("Yahooey_Jumping_Waving");
        yahooeyFBX.animation["Waving"].wrapMode = WrapMode.Once;
        yahooeyFBX.animation["Waving"].speed = 1;
        yahooeyFBX.animation.Play("Waving");
        yahooeyFBX.name = "yahooeyFBX0";

        dalneliaFBX = GameObject.Find("Dalnelia_Jumping_TwoHandWaving");
        dalneliaFBX.animation["Waving"].wrapMode = WrapMode.Once;
        dalneliaFBX.animation["Waving"].speed = 1;
        dalneliaFBX.animation.Play("Waving");
        dalneliaFBX.name = "dalneliaFBX0";

        kaBlueyFBX = GameObject.Find("KaBluey_Jumping_Waving");
        kaBlueyFBX.animation["Waving"].wrapMode = WrapMode.Once;
        kaBlueyFBX.animation["Waving"].speed = 1;
        kaBlueyFBX.animation.Play("Waving");
        kaBlueyFBX.name = "kaBlueyFBX0";

        violettaFBX = GameObject.Find("Violetta_Jumping_Waving");
        violettaFBX.animation["Waving"].wrapMode = WrapMode.Once;
        violettaFBX.animation["Waving"].speed = 1;
        violettaFBX.animation.Play("Waving");
        violettaFBX.name = "violettaFBX0";

        // All six humanoid characters get the same SetSize arguments, the clip name Waving and
        // their model as ObjectAnimation. intWaving is 60 for Dalnelia, Red Rosey and Violetta and
        // 52 for KaBluey, Mango and Yahooey. PinkaBoo gets different SetSize values, its own clip
        // name and no intWaving.
        aniDalnelia.SetSize(240f, 92f, 1920f, 1380f, 8f);
        aniDalnelia.intWaving = 60;
        aniDalnelia.NameAnimation = "Waving";
        aniDalnelia.ObjectAnimation = dalneliaFBX;

        aniKabluey.SetSize(240f, 92f, 1920f, 1380f, 8f);
        aniKabluey.intWaving = 52;
        aniKabluey.NameAnimation = "Waving";
        aniKabluey.ObjectAnimation = kaBlueyFBX;

        aniMango.SetSize(240f, 92f, 1920f, 1380f, 8f);
        aniMango.intWaving = 52;
        aniMango.NameAnimation = "Waving";
        aniMango.ObjectAnimation = mangoFBX;

        aniRedrosie.SetSize(240f, 92f, 1920f, 1380f, 8f);
        aniRedrosie.intWaving = 60;
        aniRedrosie.NameAnimation = "Waving";
        aniRedrosie.ObjectAnimation = redRoseyFBX;

        aniVioletta.SetSize(240f, 92f, 1920f, 1380f, 8f);
        aniVioletta.intWaving = 60;
        aniVioletta.NameAnimation = "Waving";
        aniVioletta.ObjectAnimation = violettaFBX;

        aniYahooey.SetSize(240f, 92f, 1920f, 1380f, 8f);
        aniYahooey.intWaving = 52;
        aniYahooey.NameAnimation = "Waving";
        aniYahooey.ObjectAnimation = yahooeyFBX;

        aniPinkAboo.SetSize(200f, 85f, 2000f, 850f, 10f);
        aniPinkAboo.NameAnimation = "PinkaBoo_vui";
        aniPinkAboo.ObjectAnimation = pinkABooFBX;

        // floatTime starts 2.5 seconds ahead, but reloadAll, called after the wait below, sets it
        // to Time.time, so the first animation step in OnGUI comes a little over 0.1 seconds after
        // loading finishes.
        floatTime = Time.time + 2.5f;
        // Six slots, one per animated id 1..6. PinkaBoo (7) is not part of this rotation; OnGUI
        // restarts its clip separately.
        intRandom = new int[6];
        resetRandomAnimtion();

        //Create button style
        buttonStyle = new GUIStyle();

        //Content textures
        btnBackContent = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/back_button", typeof(Texture2D));
        btnBackContentOver = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/back_button_over", typeof(Texture2D));

        btnNext = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/arrow_right", typeof(Texture2D));
        btnNextOver = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/arrow_right_over", typeof(Texture2D));

        btnPrev = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/arrow_left", typeof(Texture2D));
        btnPrevOver = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/arrow_left_over", typeof(Texture2D));

        btnPlay = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/let_play_button", typeof(Texture2D));
        btnPlayOver = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/let_play_button_over", typeof(Texture2D));

        // Half-second pause before the screen becomes active. isLoading is still false during it,
        // so OnGUI draws nothing and every touch is ignored.
        yield return new WaitForSeconds(0.5f);

        isLoading = true;
        Debug.Log("111111111111111111 meet dalmezas");

        // The background voice starts only once the wait is over and isLoading has been set.
        clsStoryText.PlayVoiceBackgroundMeetDalmeza();
        // reloadAll must run before the label anchors below: it moves each model to its overview
        // position, and the anchors are taken from those positions.
        reloadAll();

        // Label anchors. WorldToScreenPoint gives y measured from the bottom of the screen, GUI
        // rects measure from the top, so y becomes Screen.height - y, plus 5 pixels to drop the
        // label just below the model's origin. Example: Screen.height 768 and screen y 300 give
        // 473. They are computed once; returning to the overview goes through reloadAll, which
        // restores the same model positions, so the anchors stay valid.
        point_RedRosie = Camera.main.WorldToScreenPoint(redRoseyFBX.transform.position);
        point_RedRosie.y = Screen.height - point_RedRosie.y + 5f;

        point_Mango = Camera.main.WorldToScreenPoint(mangoFBX.transform.position);
        point_Mango.y = Screen.height - point_Mango.y + 5f;

        point_Yahooey = Camera.main.WorldToScreenPoint(yahooeyFBX.transform.position);
        point_Yahooey.y = Screen.height - point_Yahooey.y + 5f;

        point_Dalnelia = Camera.main.WorldToScreenPoint(dalneliaFBX.transform.position);
        point_Dalnelia.y = Screen.height - point_Dalnelia.y + 5f;

        point_Kabluey = Camera.main.WorldToScreenPoint(kaBlueyFBX.transform.position);
        point_Kabluey.y = Screen.height - point_Kabluey.y + 5f;

        point_Violetta = Camera.main.WorldToScreenPoint(violettaFBX.transform.position);
        point_Violetta.y = Screen.height - point_Violetta.y + 5f;

        // PinkaBoo's anchor is taken from its own overview position, which reloadAll sets lower
        // and at a different depth than the other six.
        point_Pinkaboo = Camera.main.WorldToScreenPoint(pinkABooFBX.transform.position);
        point_Pinkaboo.y = Screen.height - point_Pinkaboo.y + 5f;

        Debug.Log("33333333333 meet dalmezas");

        isLoading = true;
    }

    /// <summary>
    /// Every call site here runs it right after Application.LoadLevel. Clearing isLoading makes
    /// OnGUI and all finger handlers return immediately from then on, so none of them reaches the
    /// model and texture fields this method sets to null. Only references are cleared here; no
    /// object is passed to Destroy.
    /// </summary>
    public virtual void  destroy() {
        isLoading = false;
        redRoseyFBX = null;
        mangoFBX = null;
        yahooeyFBX = null;
        dalneliaFBX = null;
        kaBlueyFBX = null;
        violettaFBX = null;
        pinkABooFBX = null;
        planeRedRoseyFBX = null;
        planeMangoFBX = null;
        planeYahooeyFBX = null;
        planeDalneliaFBX = null;
        planeKaBlueyFBX = null;
        planeViolettaFBX = null;
        planePinkABooFBX = null;
        plane = null;
        buttonStyle = null;

        btnBack = null;
        btnBackOver = null;
        btnBackContent = null;
        btnBackContentOver = null;
        btnNext = null;
        btnNextOver = null;
        btnPrev = null;
        btnPrevOver = null;
        audio_pinkapoo = null;
        btnPlay = null;
        btnPlayOver = null;
        btnRedRosey = null;
        btnRedRosey_over = null;
        btnMango = null;
        btnMango_over = null;
        btnYahooey = null;
        btnYahooey_over = null;
        btnDalnelia = null;
        btnDalnelia_over = null;
        btnKabluey = null;
        btnKabluey_over = null;
        btnVioletta = null;
        btnVioletta_over = null;
        btnPinkaboo = null;
        btnPinkaboo_over = null;
    }

    /// <summary>
    /// Restarts the Waving clip of the character selected by Style; Next and Prev call it right
    /// after loadAnimation has reactivated that model. Style 7 and -1 match no case, so nothing is
    /// started for PinkaBoo or when no character is selected. The model's name flag and its Ani2D
    /// NameAnimation are left unchanged.
    /// </summary>
    public virtual void  wavingAnimation() {
        switch (Style) {
        case 1:
            redRoseyFBX.animation.Play("Waving");
            break;
        
        case 2:
            mangoFBX.animation.Play("Waving");
            break;
        
        case 3:
            yahooeyFBX.animation.Play("Waving");
            break;
        
        case 4:
            dalneliaFBX.animation.Play("Waving");
            break;
        
        case 5:
            kaBlueyFBX.animation.Play("Waving");
            break;
        
        case 6:
            violettaFBX.animation.Play("Waving");
            break;
        
        }
    }

    /// <summary>
    /// Builds the order in which OnGUI animates characters 1..6. A drawn value that is already in
    /// the array is replaced by the lowest id from 1 to 6 that is still absent. Random.Range with
    /// integer bounds excludes the upper bound, so with Length 6 the drawn value t is always 1..5.
    /// Id 6 can enter only through that fallback. The array is emptied first, so the duplicate check
    /// compares against the slots filled in this pass only.
    /// </summary>
    public virtual void  resetRandomAnimtion() {
        bool bl = true;				
        System.Array.Clear(intRandom, 0, intRandom.Length);
        // The loop runs Length + 1 times. After six passes the slots hold 1..6 once each, so in
        // the seventh pass the drawn t is always already present and the fallback scan finds no
        // absent id; nothing is written and intRandom[Length] is never indexed.
        for(int i = 0; i < intRandom.Length + 1; i++){
            int t = Random.Range(1, intRandom.Length);
            bool flagR = false;
            for (int j=0; j<this.intRandom.Length; j++)
                if(t == intRandom[j]){
                    flagR = true;
                    break;
                }
            // Worked example with draws 3, 3, 1, 5, 5, 2: slot 0 gets 3; the second 3 is a
            // duplicate, so slot 1 gets the lowest absent id, 1; then 1 is a duplicate, so slot 2
            // gets 2; slot 3 gets 5; the second 5 gives slot 4 the id 4; 2 is a duplicate, so slot
            // 5 gets 6. Result: 3, 1, 2, 5, 4, 6.
            if(flagR == bl){
                for (int k=1; k<intRandom.Length+1; k++){
                    flagR = false;
                    for(int j = 0; j < intRandom.Length; j++)
                        if(k == intRandom[j]){
                            flagR = true;
                            break;
                        }                                                            
                    if(flagR == false){
                        intRandom[i] = k;
                        break;
                    }
                }
            }
            else{
                intRandom[i] = t;
            }
        }
        // Every caller, Start, reloadAll and OnGUI after its last slot, relies on this reset so
        // that OnGUI walks the new order from its first slot.
        intIndex = 0;
    }

    /// <summary>
    /// Returns the screen to the overview: restarts the step timer and the shuffled order,
    /// activates all fourteen models and planes, shows the plain background, clears boolContent and
    /// puts every model and plane back at its fixed overview position, rotation and scale. It runs
    /// at startup and when Back is released in the content view, undoing whatever loadAnimation
    /// changed. Style is not reset.
    /// </summary>
    public virtual void  reloadAll() {
        floatTime = Time.time;
        resetRandomAnimtion();
        // Reactivation is needed because loadAnimation deactivates every model and plane except
        // the selected pair.
        redRoseyFBX.SetActiveRecursively(true);
        mangoFBX.SetActiveRecursively(true);
        yahooeyFBX.SetActiveRecursively(true);
        dalneliaFBX.SetActiveRecursively(true);
        kaBlueyFBX.SetActiveRecursively(true);
        violettaFBX.SetActiveRecursively(true);
        pinkABooFBX.SetActiveRecursively(true);

        planeRedRoseyFBX.SetActiveRecursively(true);
        planeMangoFBX.SetActiveRecursively(true);
        planeYahooeyFBX.SetActiveRecursively(true);
        planeDalneliaFBX.SetActiveRecursively(true);
        planeKaBlueyFBX.SetActiveRecursively(true);
        planeViolettaFBX.SetActiveRecursively(true);
        planePinkABooFBX.SetActiveRecursively(true);

        // The background texture is loaded from Resources on each call rather than kept in a
        // field.
        plane.guiTexture.texture = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/bg", typeof(Texture2D));

        boolContent = false;

        // Each transform is reset in the same order: local position, rotation back to identity,
        // the fixed Rotate, then scale. Models get no extra rotation and scale 1; planes are
        // rotated 90 degrees about x and share one small scale. The six humanoid models all sit at
        // y -0.8226151 and z 1 and differ only in x.
        redRoseyFBX.gameObject.transform.localPosition = new Vector3(1.726894f, -0.8226151f, 1);
        redRoseyFBX.gameObject.transform.localRotation = Quaternion.identity;
        redRoseyFBX.gameObject.transform.Rotate(0, 0, 0);	
        redRoseyFBX.gameObject.transform.localScale = new Vector3(1, 1, 1);

        planeRedRoseyFBX.gameObject.transform.localPosition = new Vector3(1.556133f, -0.6956547f, 0.8417435f);
        planeRedRoseyFBX.gameObject.transform.localRotation = Quaternion.identity;
        planeRedRoseyFBX.gameObject.transform.Rotate(90, 0, 0);	
        planeRedRoseyFBX.gameObject.transform.localScale = new Vector3(0.08734745f, 0.08f, 0.03304685f);

        mangoFBX.gameObject.transform.localPosition = new Vector3(1.1033837f, -0.8226151f, 1);
        mangoFBX.gameObject.transform.localRotation = Quaternion.identity;
        mangoFBX.gameObject.transform.Rotate(0, 0, 0);	
        mangoFBX.gameObject.transform.localScale = new Vector3(1, 1, 1);

        planeMangoFBX.gameObject.transform.localPosition = new Vector3(0.9110019f, -0.7152297f, 0.8417435f);
        planeMangoFBX.gameObject.transform.localRotation = Quaternion.identity;
        planeMangoFBX.gameObject.transform.Rotate(90, 0, 0);	
        planeMangoFBX.gameObject.transform.localScale = new Vector3(0.08734745f, 0.08f, 0.03304685f);

        yahooeyFBX.gameObject.transform.localPosition = new Vector3(0.484546f, -0.8226151f, 1);
        yahooeyFBX.gameObject.transform.localRotation = Quaternion.identity;
        yahooeyFBX.gameObject.transform.Rotate(0, 0, 0);	
        yahooeyFBX.gameObject.transform.localScale = new Vector3(1, 1, 1);

        planeYahooeyFBX.gameObject.transform.localPosition = new Vector3(0.3035736f, -0.7029369f, 0.8417435f);
        planeYahooeyFBX.gameObject.transform.localRotation = Quaternion.identity;
        planeYahooeyFBX.gameObject.transform.Rotate(90, 0, 0);	
        planeYahooeyFBX.gameObject.transform.localScale = new Vector3(0.08734745f, 0.08f, 0.03304685f);

        dalneliaFBX.gameObject.transform.localPosition = new Vector3(-0.15141171f, -0.8226151f, 1);
        dalneliaFBX.gameObject.transform.localRotation = Quaternion.identity;
        dalneliaFBX.gameObject.transform.Rotate(0, 0, 0);	
        dalneliaFBX.gameObject.transform.localScale = new Vector3(1, 1, 1);

        planeDalneliaFBX.gameObject.transform.localPosition = new Vector3(-0.3694821f, -0.7186707f, 0.8417435f);
        planeDalneliaFBX.gameObject.transform.localRotation = Quaternion.identity;
        planeDalneliaFBX.gameObject.transform.Rotate(90, 0, 0);	
        planeDalneliaFBX.gameObject.transform.localScale = new Vector3(0.08734745f, 0.08f, 0.03304685f);

        kaBlueyFBX.gameObject.transform.localPosition = new Vector3(-0.7733722f, -0.8226151f, 1);
        kaBlueyFBX.gameObject.transform.localRotation = Quaternion.identity;
        kaBlueyFBX.gameObject.transform.Rotate(0, 0, 0);	
        kaBlueyFBX.gameObject.transform.localScale = new Vector3(1, 1, 1);

        planeKaBlueyFBX.gameObject.transform.localPosition = new Vector3(-1.0191495f, -0.7124434f, 0.8417435f);
        planeKaBlueyFBX.gameObject.transform.localRotation = Quaternion.identity;
        planeKaBlueyFBX.gameObject.transform.Rotate(90, 0, 0);	
        planeKaBlueyFBX.gameObject.transform.localScale = new Vector3(0.08734745f, 0.08f, 0.03304685f);

        violettaFBX.gameObject.transform.localPosition = new Vector3(-1.401623f, -0.8226151f, 1);
        violettaFBX.gameObject.transform.localRotation = Quaternion.identity;
        violettaFBX.gameObject.transform.Rotate(0, 0, 0);	
        violettaFBX.gameObject.transform.localScale = new Vector3(1, 1, 1);

        planeViolettaFBX.gameObject.transform.localPosition = new Vector3(-1.570428f, -0.7022504f, 0.9625359f);
        planeViolettaFBX.gameObject.transform.localRotation = Quaternion.identity;
        planeViolettaFBX.gameObject.transform.Rotate(90, 0, 0);	
        planeViolettaFBX.gameObject.transform.localScale = new Vector3(0.08734745f, 0.08f, 0.03304685f);

        // PinkaBoo is placed lower and at a different depth (z 1.4119), gets a small fixed tilt
        // and scale 0.7, and its plane uses its own scale values instead of the shared plane
        // scale.
        pinkABooFBX.gameObject.transform.localPosition = new Vector3(-1.908563f, -1.06295f, 1.4119f);
        pinkABooFBX.gameObject.transform.localRotation = Quaternion.identity;
        pinkABooFBX.gameObject.transform.Rotate(2.983658f, 9.763367f, 0.4524689f);	
        pinkABooFBX.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

        planePinkABooFBX.gameObject.transform.localPosition = new Vector3(-1.928875f, -1.00803f, 1.199579f);
        planePinkABooFBX.gameObject.transform.localRotation = Quaternion.identity;
        planePinkABooFBX.gameObject.transform.Rotate(90, 0, 0);	
        planePinkABooFBX.gameObject.transform.localScale = new Vector3(0.04450664f, 0.9322551f, 0.02106953f);
    }

    /// <summary>
    /// Shows the single character chosen by Style: activates that model and its plane, deactivates
    /// the others, swaps in that character's background and moves the model to a content-view
    /// position at scale 1.4 (PinkaBoo 1.5) with its plane enlarged beside it. A Style outside
    /// 1..7, such as the initial -1, matches no case and changes nothing. Finger-up calls it after
    /// setting Style.
    /// </summary>
    public virtual void  loadAnimation() {
        switch (Style) {
        case 1:
            redRoseyFBX.SetActiveRecursively(true);
            mangoFBX.SetActiveRecursively(false);
            yahooeyFBX.SetActiveRecursively(false);
            dalneliaFBX.SetActiveRecursively(false);
            kaBlueyFBX.SetActiveRecursively(false);
            violettaFBX.SetActiveRecursively(false);
            pinkABooFBX.SetActiveRecursively(false);

            planeRedRoseyFBX.SetActiveRecursively(true);
            planeMangoFBX.SetActiveRecursively(false);
            planeYahooeyFBX.SetActiveRecursively(false);
            planeDalneliaFBX.SetActiveRecursively(false);
            planeKaBlueyFBX.SetActiveRecursively(false);
            planeViolettaFBX.SetActiveRecursively(false);
            planePinkABooFBX.SetActiveRecursively(false);

            // Background names follow bg_ plus the character; the overview background, bg, is
            // restored by reloadAll.
            plane.guiTexture.texture = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/bg_redrosey", typeof(Texture2D));

            // Content-view placement: the six humanoid models share scale 1.4 at z 1, and their
            // planes share scale (0.1062125, 0.08, 0.04258903) at z 0.9625359, so only the x and y
            // positions differ between those characters.
            redRoseyFBX.gameObject.transform.localPosition = new Vector3(0.8946098f, -0.6065754f, 1);
            redRoseyFBX.gameObject.transform.localRotation = Quaternion.identity;
            redRoseyFBX.gameObject.transform.Rotate(0, 0, 0);
            redRoseyFBX.gameObject.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);

            planeRedRoseyFBX.gameObject.transform.localPosition = new Vector3(0.6615188f, -0.4414571f, 0.9625359f);
            planeRedRoseyFBX.gameObject.transform.localRotation = Quaternion.identity;
            planeRedRoseyFBX.gameObject.transform.Rotate(90, 0, 0);	
            planeRedRoseyFBX.gameObject.transform.localScale = new Vector3(0.1062125f, 0.08f, 0.04258903f);
            break;
    
        case 2:
            mangoFBX.SetActiveRecursively(true);
            redRoseyFBX.SetActiveRecursively(false);
            yahooeyFBX.SetActiveRecursively(false);
            dalneliaFBX.SetActiveRecursively(false);
            kaBlueyFBX.SetActiveRecursively(false);
            violettaFBX.SetActiveRecursively(false);
            pinkABooFBX.SetActiveRecursively(false);

            planeMangoFBX.SetActiveRecursively(true);
            planeRedRoseyFBX.SetActiveRecursively(false);
            planeYahooeyFBX.SetActiveRecursively(false);
            planeDalneliaFBX.SetActiveRecursively(false);
            planeKaBlueyFBX.SetActiveRecursively(false);
            planeViolettaFBX.SetActiveRecursively(false);
            planePinkABooFBX.SetActiveRecursively(false);

            plane.guiTexture.texture = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/bg_mango", typeof(Texture2D));

            mangoFBX.gameObject.transform.localPosition = new Vector3(0.8356289f, -0.6878657f, 1);
            mangoFBX.gameObject.transform.localRotation = Quaternion.identity;
            mangoFBX.gameObject.transform.Rotate(0, 0, 0);
            mangoFBX.gameObject.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);

            planeMangoFBX.gameObject.transform.localPosition = new Vector3(0.5817974f, -0.5597293f, 0.9625359f);
            planeMangoFBX.gameObject.transform.localRotation = Quaternion.identity;
            planeMangoFBX.gameObject.transform.Rotate(90, 0, 0);	
            planeMangoFBX.gameObject.transform.localScale = new Vector3(0.1062125f, 0.08f, 0.04258903f);
            break;
    
        case 3:
            yahooeyFBX.SetActiveRecursively(true);
            mangoFBX.SetActiveRecursively(false);
            redRoseyFBX.SetActiveRecursively(false);
            dalneliaFBX.SetActiveRecursively(false);
            kaBlueyFBX.SetActiveRecursively(false);
            violettaFBX.SetActiveRecursively(false);
            pinkABooFBX.SetActiveRecursively(false);

            planeYahooeyFBX.SetActiveRecursively(true);
            planeMangoFBX.SetActiveRecursively(false);
            planeRedRoseyFBX.SetActiveRecursively(false);
            planeDalneliaFBX.SetActiveRecursively(false);
            planeKaBlueyFBX.SetActiveRecursively(false);
            planeViolettaFBX.SetActiveRecursively(false);
            planePinkABooFBX.SetActiveRecursively(false);

            plane.guiTexture.texture = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/bg_yahooey", typeof(Texture2D));

            yahooeyFBX.gameObject.transform.localPosition = new Vector3(0.8245642f, -0.7025771f, 1);
            yahooeyFBX.gameObject.transform.localRotation = Quaternion.identity;
            yahooeyFBX.gameObject.transform.Rotate(0, 0, 0);
            yahooeyFBX.gameObject.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);

            planeYahooeyFBX.gameObject.transform.localPosition = new Vector3(0.5960868f, -0.5432055f, 0.9625359f);
            planeYahooeyFBX.gameObject.transform.localRotation = Quaternion.identity;
            planeYahooeyFBX.gameObject.transform.Rotate(90, 0, 0);	
            planeYahooeyFBX.gameObject.transform.localScale = new Vector3(0.1062125f, 0.08f, 0.04258903f);
            break;
        
        case 4:
            dalneliaFBX.SetActiveRecursively(true);
            yahooeyFBX.SetActiveRecursively(false);
            mangoFBX.SetActiveRecursively(false);
            redRoseyFBX.SetActiveRecursively(false);
            kaBlueyFBX.SetActiveRecursively(false);
            violettaFBX.SetActiveRecursively(false);
            pinkABooFBX.SetActiveRecursively(false);

            planeDalneliaFBX.SetActiveRecursively(true);
            planeYahooeyFBX.SetActiveRecursively(false);
            planeMangoFBX.SetActiveRecursively(false);
            planeRedRoseyFBX.SetActiveRecursively(false);
            planeKaBlueyFBX.SetActiveRecursively(false);
            planeViolettaFBX.SetActiveRecursively(false);
            planePinkABooFBX.SetActiveRecursively(false);

            plane.guiTexture.texture = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/bg_dalnelia", typeof(Texture2D));

            dalneliaFBX.gameObject.transform.localPosition = new Vector3(0.8482105f, -0.7461151f, 1);
            dalneliaFBX.gameObject.transform.localRotation = Quaternion.identity;
            dalneliaFBX.gameObject.transform.Rotate(0, 0, 0);
            dalneliaFBX.gameObject.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);

            planeDalneliaFBX.gameObject.transform.localPosition = new Vector3(0.568446f, -0.6104482f, 0.9625359f);
            planeDalneliaFBX.gameObject.transform.localRotation = Quaternion.identity;
            planeDalneliaFBX.gameObject.transform.Rotate(90, 0, 0);	
            planeDalneliaFBX.gameObject.transform.localScale = new Vector3(0.1062125f, 0.08f, 0.04258903f);
            break;
        case 5:
            kaBlueyFBX.SetActiveRecursively(true);
            dalneliaFBX.SetActiveRecursively(false);
            yahooeyFBX.SetActiveRecursively(false);
            mangoFBX.SetActiveRecursively(false);
            redRoseyFBX.SetActiveRecursively(false);
            violettaFBX.SetActiveRecursively(false);
            pinkABooFBX.SetActiveRecursively(false);

            planeKaBlueyFBX.SetActiveRecursively(true);
            planeDalneliaFBX.SetActiveRecursively(false);
            planeYahooeyFBX.SetActiveRecursively(false);
            planeMangoFBX.SetActiveRecursively(false);
            planeRedRoseyFBX.SetActiveRecursively(false);
            planeViolettaFBX.SetActiveRecursively(false);
            planePinkABooFBX.SetActiveRecursively(false);

            plane.guiTexture.texture = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/bg_kabluey", typeof(Texture2D));

            kaBlueyFBX.gameObject.transform.localPosition = new Vector3(0.8299844f, -0.7019286f, 1);
            kaBlueyFBX.gameObject.transform.localRotation = Quaternion.identity;
            kaBlueyFBX.gameObject.transform.Rotate(0, 0, 0);
            kaBlueyFBX.gameObject.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);

            planeKaBlueyFBX.gameObject.transform.localPosition = new Vector3(0.5449297f, -0.5596283f, 0.9625359f);
            planeKaBlueyFBX.gameObject.transform.localRotation = Quaternion.identity;
            planeKaBlueyFBX.gameObject.transform.Rotate(90, 0, 0);	
            planeKaBlueyFBX.gameObject.transform.localScale = new Vector3(0.1062125f, 0.08f, 0.04258903f);
            break;
    
        case 6:
            violettaFBX.SetActiveRecursively(true);
            kaBlueyFBX.SetActiveRecursively(false);
            dalneliaFBX.SetActiveRecursively(false);
            yahooeyFBX.SetActiveRecursively(false);
            mangoFBX.SetActiveRecursively(false);
            redRoseyFBX.SetActiveRecursively(false);
            kaBlueyFBX.SetActiveRecursively(false);
            pinkABooFBX.SetActiveRecursively(false);

            planeViolettaFBX.SetActiveRecursively(true);
            planeKaBlueyFBX.SetActiveRecursively(false);
            planeDalneliaFBX.SetActiveRecursively(false);
            planeYahooeyFBX.SetActiveRecursively(false);
            planeMangoFBX.SetActiveRecursively(false);
            planeRedRoseyFBX.SetActiveRecursively(false);
            planePinkABooFBX.SetActiveRecursively(false);

            plane.guiTexture.texture = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/bg_violetta", typeof(Texture2D));

            violettaFBX.gameObject.transform.localPosition = new Vector3(0.8264324f, -0.7218842f, 1);
            violettaFBX.gameObject.transform.localRotation = Quaternion.identity;
            violettaFBX.gameObject.transform.Rotate(0, 0, 0);
            violettaFBX.gameObject.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);

            planeViolettaFBX.gameObject.transform.localPosition = new Vector3(0.6072832f, -0.5687923f, 0.9625359f);
            planeViolettaFBX.gameObject.transform.localRotation = Quaternion.identity;
            planeViolettaFBX.gameObject.transform.Rotate(90, 0, 0);	
            planeViolettaFBX.gameObject.transform.localScale = new Vector3(0.1062125f, 0.08f, 0.04258903f);
            break;
    
        // PinkaBoo keeps its overview depth (z 1.4119) and tilt; the model grows to scale 1.5 and
        // its plane gets its own larger scale rather than the shared content-view plane scale.
        case 7:
            pinkABooFBX.SetActiveRecursively(true);
            violettaFBX.SetActiveRecursively(false);
            kaBlueyFBX.SetActiveRecursively(false);
            dalneliaFBX.SetActiveRecursively(false);
            yahooeyFBX.SetActiveRecursively(false);
            mangoFBX.SetActiveRecursively(false);
            redRoseyFBX.SetActiveRecursively(false);
            kaBlueyFBX.SetActiveRecursively(false);

            planePinkABooFBX.SetActiveRecursively(true);
            planeViolettaFBX.SetActiveRecursively(false);
            planeKaBlueyFBX.SetActiveRecursively(false);
            planeDalneliaFBX.SetActiveRecursively(false);
            planeYahooeyFBX.SetActiveRecursively(false);
            planeMangoFBX.SetActiveRecursively(false);
            planeRedRoseyFBX.SetActiveRecursively(false);

            plane.guiTexture.texture = (Texture2D)Resources.Load("GUIresources/MeetDalmeza/bg_pinkaboo", typeof(Texture2D));

            pinkABooFBX.gameObject.transform.localPosition = new Vector3(0.7959535f, -0.4284266f, 1.4119f);
            pinkABooFBX.gameObject.transform.localRotation = Quaternion.identity;
            pinkABooFBX.gameObject.transform.Rotate(2.983658f, 9.763367f, 0.4524689f);	
            pinkABooFBX.gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

            planePinkABooFBX.gameObject.transform.localPosition = new Vector3(0.7976058f, -0.3527958f, 1.199579f);
            planePinkABooFBX.gameObject.transform.localRotation = Quaternion.identity;
            planePinkABooFBX.gameObject.transform.Rotate(90, 0, 0);	
            planePinkABooFBX.gameObject.transform.localScale = new Vector3(0.07753139f, 0.9322551f, 0.03082293f);
            break;

        }
    }

    /// <summary>
    /// Called by Unity's immediate-mode GUI, usually several times per frame, so the animation step
    /// is timed by floatTime rather than by call count. Each call, in order, keeps PinkaBoo's clip
    /// running, advances the animation rotation if more than 0.1 seconds have passed since the last
    /// step, and draws the buttons for the current view.
    /// </summary>
    public virtual void  OnGUI() {
        //Kiem tra qua trinh load scene, neu chua load xong thi tra ve
        if (!isLoading)
            return;


        // PinkaBoo is outside the intRandom rotation; restarting its clip whenever it has stopped
        // keeps it moving in both views.
        if (!pinkABooFBX.animation.IsPlaying("PinkaBoo_vui")) {
            pinkABooFBX.animation["PinkaBoo_vui"].wrapMode = WrapMode.Once;
            pinkABooFBX.animation["PinkaBoo_vui"].speed = 1;
            pinkABooFBX.animation.Play("PinkaBoo_vui");
        }

        //Moi lan quay
        if (Time.time - floatTime > 0.1f) {		
            // One character is handled per step, taken from the shuffled order. Example: with
            // intRandom 3, 1, 2, 5, 4, 6, successive steps handle Yahooey, Red Rosey, Mango,
            // KaBluey, Dalnelia, then Violetta, after which a new order is drawn.
            if (intIndex < intRandom.Length) {
                int i = intRandom[intIndex];

                switch (i) {
                case 1:					
                    // Overview: Waving starts only when no clip at all is playing on the model
                    // (isPlaying with no argument), so a Jump started by a tap is never cut short.
                    // Cases 2 to 6 repeat this whole pattern for the other characters with their
                    // own names and Ani2D components.
                    if (!boolContent) {
                        if (!redRoseyFBX.animation.isPlaying) {
                            redRoseyFBX.animation["Waving"].wrapMode = WrapMode.Once;
                            redRoseyFBX.animation["Waving"].speed = 1;
                            redRoseyFBX.animation.Play("Waving");
                            redRoseyFBX.name = "redRoseyFBX1";
                            aniRedrosie.NameAnimation = "Waving";
                        }
                    } else {
                        // Content view alternates the clips through the name suffix: suffix 1
                        // (Waving was started last) starts Jump once Waving has finished, and any
                        // other suffix starts Waving once Jump has finished. If the awaited clip
                        // is still running, nothing happens and this character waits for its next
                        // turn.
                        if (redRoseyFBX.name == "redRoseyFBX1") {
                            if (!redRoseyFBX.animation.IsPlaying("Waving")) {
                                redRoseyFBX.animation["Jump"].wrapMode = WrapMode.Once;
                                redRoseyFBX.animation["Jump"].speed = 1;
                                redRoseyFBX.animation.Play("Jump");
                                redRoseyFBX.name = "redRoseyFBX0";
                                aniRedrosie.NameAnimation = "Jump";
                            }
                        } else {
                            if (!redRoseyFBX.animation.IsPlaying("Jump")) {
                                redRoseyFBX.animation["Waving"].wrapMode = WrapMode.Once;
                                redRoseyFBX.animation["Waving"].speed = 1;
                                redRoseyFBX.animation.Play("Waving");
                                redRoseyFBX.name = "redRoseyFBX1";
                                aniRedrosie.NameAnimation = "Waving";
                            }
                        }
                    }
                    break;
            
                case 2:					
                    if (!boolContent) {
                        if (!mangoFBX.animation.isPlaying) {
                            mangoFBX.animation["Waving"].wrapMode = WrapMode.Once;
                            mangoFBX.animation["Waving"].speed = 1;
                            mangoFBX.animation.Play("Waving");
                            mangoFBX.name = "mangoFBX1";
                            aniMango.NameAnimation = "Waving";
                        }
                    } else {
                        if (mangoFBX.name == "mangoFBX1") {
                            if (!mangoFBX.animation.IsPlaying("Waving")) {
                                mangoFBX.animation["Jump"].wrapMode = WrapMode.Once;
                                mangoFBX.animation["Jump"].speed = 1;
                                mangoFBX.animation.Play("Jump");
                                mangoFBX.name = "mangoFBX0";
                                aniMango.NameAnimation = "Jump";
                            }
                        } else {
                            if (!mangoFBX.animation.IsPlaying("Jump")) {
                                mangoFBX.animation["Waving"].wrapMode = WrapMode.Once;
                                mangoFBX.animation["Waving"].speed = 1;
                                mangoFBX.animation.Play("Waving");
                                mangoFBX.name = "mangoFBX1";
                                aniMango.NameAnimation = "Waving";
                            }
                        }
                    }
                    break;
                
                case 3:					
                    if (!boolContent) {
                        if (!yahooeyFBX.animation.isPlaying) {
                            yahooeyFBX.animation["Waving"].wrapMode = WrapMode.Once;
                            yahooeyFBX.animation["Waving"].speed = 1;
                            yahooeyFBX.animation.Play("Waving");
                            yahooeyFBX.name = "yahooeyFBX1";
                            aniYahooey.NameAnimation = "Waving";
                        }
                    } else {
                        if (yahooeyFBX.name == "yahooeyFBX1") {
                            if (!yahooeyFBX.animation.IsPlaying("Waving")) {
                                yahooeyFBX.animation["Jump"].wrapMode = WrapMode.Once;
                                yahooeyFBX.animation["Jump"].speed = 1;
                                yahooeyFBX.animation.Play("Jump");
                                yahooeyFBX.name = "yahooeyFBX0";
                                aniYahooey.NameAnimation = "Jump";
                            }
                        } else {
                            if (!yahooeyFBX.animation.IsPlaying("Jump")) {
                                yahooeyFBX.animation["Waving"].wrapMode = WrapMode.Once;
                                yahooeyFBX.animation["Waving"].speed = 1;
                                yahooeyFBX.animation.Play("Waving");
                                yahooeyFBX.name = "yahooeyFBX1";
                                aniYahooey.NameAnimation = "Waving";
                            }
                        }
                    }
                    break;
            
                case 4:					
                    if (!boolContent) {
                        if (!dalneliaFBX.animation.isPlaying) {
                            dalneliaFBX.animation["Waving"].wrapMode = WrapMode.Once;
                            dalneliaFBX.animation["Waving"].speed = 1;
                            dalneliaFBX.animation.Play("Waving");
                            dalneliaFBX.name = "dalneliaFBX1";
                            aniDalnelia.NameAnimation = "Waving";
                        }
                    } else {
                        if (dalneliaFBX.name == "dalneliaFBX1") {
                            if (!dalneliaFBX.animation.IsPlaying("Waving")) {
                                dalneliaFBX.animation["Jump"].wrapMode = WrapMode.Once;
                                dalneliaFBX.animation["Jump"].speed = 1;
                                dalneliaFBX.animation.Play("Jump");
                                dalneliaFBX.name = "dalneliaFBX0";
                                aniDalnelia.NameAnimation = "Jump";
                            }
                        } else {
                            if (!dalneliaFBX.animation.IsPlaying("Jump")) {
                                dalneliaFBX.animation["Waving"].wrapMode = WrapMode.Once;
                                dalneliaFBX.animation["Waving"].speed = 1;
                                dalneliaFBX.animation.Play("Waving");
                                dalneliaFBX.name = "dalneliaFBX1";
                                aniDalnelia.NameAnimation = "Waving";
                            }
                        }
                    }
                    break;
                case 5:					
                    if (!boolContent) {
                        if (!kaBlueyFBX.animation.isPlaying) {
                            kaBlueyFBX.animation["Waving"].wrapMode = WrapMode.Once;
                            kaBlueyFBX.animation["Waving"].speed = 1;
                            kaBlueyFBX.animation.Play("Waving");
                            kaBlueyFBX.name = "kaBlueyFBX1";
                            aniKabluey.NameAnimation = "Waving";
                        }
                    } else {
                        if (kaBlueyFBX.name == "kaBlueyFBX1") {
                            if (!kaBlueyFBX.animation.IsPlaying("Waving")) {
                                kaBlueyFBX.animation["Jump"].wrapMode = WrapMode.Once;
                                kaBlueyFBX.animation["Jump"].speed = 1;
                                kaBlueyFBX.animation.Play("Jump");
                                kaBlueyFBX.name = "kaBlueyFBX0";
                                aniKabluey.NameAnimation = "Jump";
                            }
                        } else {
                            if (!kaBlueyFBX.animation.IsPlaying("Jump")) {
                                kaBlueyFBX.animation["Waving"].wrapMode = WrapMode.Once;
                                kaBlueyFBX.animation["Waving"].speed = 1;
                                kaBlueyFBX.animation.Play("Waving");
                                kaBlueyFBX.name = "kaBlueyFBX1";
                                aniKabluey.NameAnimation = "Waving";
                            }
                        }
                    }
                    break;
                case 6:					
                    if (!boolContent) {
                        if (!violettaFBX.animation.isPlaying) {
                            violettaFBX.animation["Waving"].wrapMode = WrapMode.Once;
                            violettaFBX.animation["Waving"].speed = 1;
                            violettaFBX.animation.Play("Waving");
                            violettaFBX.name = "violettaFBX1";
                            aniVioletta.NameAnimation = "Waving";
                        }
                    } else {
                        if (violettaFBX.name == "violettaFBX1") {
                            if (!violettaFBX.animation.IsPlaying("Waving")) {
                                violettaFBX.animation["Jump"].wrapMode = WrapMode.Once;
                                violettaFBX.animation["Jump"].speed = 1;
                                violettaFBX.animation.Play("Jump");
                                violettaFBX.name = "violettaFBX0";
                                aniVioletta.NameAnimation = "Jump";
                            }
                        } else {
                            if (!violettaFBX.animation.IsPlaying("Jump")) {
                                violettaFBX.animation["Waving"].wrapMode = WrapMode.Once;
                                violettaFBX.animation["Waving"].speed = 1;
                                violettaFBX.animation.Play("Waving");
                                violettaFBX.name = "violettaFBX1";
                                aniVioletta.NameAnimation = "Waving";
                            }
                        }
                    }
                    break;
                }
                // The step time is reset whenever a slot was processed, even if its case started
                // nothing because a clip was still running; the next step then comes at least 0.1
                // seconds later.
                this.floatTime = Time.time;

                //Chuyen den index tiep theo
                intIndex++;
    
                //Reset lai
                if (intIndex >= intRandom.Length) {
                    // After the last slot a new random order is drawn and intIndex returns to 0,
                    // so the intIndex < Length check above holds on every later step.
                    this.resetRandomAnimtion();
                }

            }
        } 

        // Overview drawing: home, purchase while locked, and one name label per character. Each
        // draw picks the _over texture when intChoose equals that button's id, which is how a held
        // button appears highlighted. The finger handlers rebuild these same Rect expressions for
        // hit-testing, so any position or size change must be made in both places.
        if (!boolContent) {
            if (intChoose == BT_HOME)
                GUI.DrawTexture(new Rect(DDetect.X_COOR(15), DDetect.Y_COOR(15), DDetect.X_COOR(btnBackOver.width), DDetect.X_COOR(btnBackOver.height)), btnBackOver);
            else
                GUI.DrawTexture(new Rect(DDetect.X_COOR(15), DDetect.Y_COOR(15), DDetect.X_COOR(btnBack.width), DDetect.X_COOR(btnBack.height)), btnBack);
    
            // The same CLoadingPage.iUnlock == 0 condition guards the purchase hit tests in the
            // down, up and move handlers, so the button cannot be pressed while it is not drawn.
            if (CLoadingPage.iUnlock == 0) // 0 is lock
                if (intChoose == BT_PURCHASE)
                    GUI.DrawTexture(new Rect(DDetect.X_COOR(10), Screen.height - DDetect.Y_COOR(100), DDetect.X_COOR(btnPurchase.width), DDetect.X_COOR(btnPurchase.height)), btnPurchaseOver);
                else
                    GUI.DrawTexture(new Rect(DDetect.X_COOR(10), Screen.height - DDetect.Y_COOR(100), DDetect.X_COOR(btnPurchase.width), DDetect.X_COOR(btnPurchase.height)), btnPurchase);
    
            // Labels are centred on the anchor computed in Start: left edge at x minus half the
            // scaled texture width, top edge at the anchor's y. Example: anchor x 400 and scaled
            // width 120 give a left edge of 340. Width and height both go through DDetect.X_COOR.
            if (intChoose == BT_RED_ROSIE)
                GUI.DrawTexture(new Rect(point_RedRosie.x - DDetect.X_COOR(btnRedRosey.width) / 2, point_RedRosie.y, DDetect.X_COOR(btnRedRosey.width), DDetect.X_COOR(btnRedRosey.height)), btnRedRosey_over);
            else
                GUI.DrawTexture(new Rect(point_RedRosie.x - DDetect.X_COOR(btnRedRosey.width) / 2, point_RedRosie.y, DDetect.X_COOR(btnRedRosey.width), DDetect.X_COOR(btnRedRosey.height)), btnRedRosey);
    
            if (intChoose == BT_MANGO)
                GUI.DrawTexture(new Rect(point_Mango.x - DDetect.X_COOR(btnMango.width) / 2, point_Mango.y, DDetect.X_COOR(btnMango.width), DDetect.X_COOR(btnMango.height)), btnMango_over);
            else
                GUI.DrawTexture(new Rect(point_Mango.x - DDetect.X_COOR(btnMango.width) / 2, point_Mango.y, DDetect.X_COOR(btnMango.width), DDetect.X_COOR(btnMango.height)), btnMango);
    
            if (intChoose == BT_YAHOOEY)
                GUI.DrawTexture(new Rect(point_Yahooey.x - DDetect.X_COOR(btnYahooey.width) / 2, point_Yahooey.y, DDetect.X_COOR(btnYahooey.width), DDetect.X_COOR(btnYahooey.height)), btnYahooey_over);
            else
                GUI.DrawTexture(new Rect(point_Yahooey.x - DDetect.X_COOR(btnYahooey.width) / 2, point_Yahooey.y, DDetect.X_COOR(btnYahooey.width), DDetect.X_COOR(btnYahooey.height)), btnYahooey);
    
            if (intChoose == BT_DALNELIA)
                GUI.DrawTexture(new Rect(point_Dalnelia.x - DDetect.X_COOR(btnDalnelia.width) / 2, point_Dalnelia.y, DDetect.X_COOR(btnDalnelia.width), DDetect.X_COOR(btnDalnelia.height)), btnDalnelia_over);
            else
                GUI.DrawTexture(new Rect(point_Dalnelia.x - DDetect.X_COOR(btnDalnelia.width) / 2, point_Dalnelia.y, DDetect.X_COOR(btnDalnelia.width), DDetect.X_COOR(btnDalnelia.height)), btnDalnelia);
    
            if (intChoose == BT_KABLUEY)
                GUI.DrawTexture(new Rect(point_Kabluey.x - DDetect.X_COOR(btnKabluey.width) / 2, point_Kabluey.y, DDetect.X_COOR(btnKabluey.width), DDetect.X_COOR(btnKabluey.height)), btnKabluey_over);
            else
                GUI.DrawTexture(new Rect(point_Kabluey.x - DDetect.X_COOR(btnKabluey.width) / 2, point_Kabluey.y, DDetect.X_COOR(btnKabluey.width), DDetect.X_COOR(btnKabluey.height)), btnKabluey);
    
            if (intChoose == BT_VIOLETTA)
                GUI.DrawTexture(new Rect(point_Violetta.x - DDetect.X_COOR(btnVioletta.width) / 2, point_Violetta.y, DDetect.X_COOR(btnVioletta.width), DDetect.X_COOR(btnVioletta.height)), btnVioletta_over);
            else
                GUI.DrawTexture(new Rect(point_Violetta.x - DDetect.X_COOR(btnVioletta.width) / 2, point_Violetta.y, DDetect.X_COOR(btnVioletta.width), DDetect.X_COOR(btnVioletta.height)), btnVioletta);
    
            if (intChoose == BT_PINKABOO)
                GUI.DrawTexture(new Rect(point_Pinkaboo.x - DDetect.X_COOR(btnPinkaboo.width) / 2, point_Pinkaboo.y, DDetect.X_COOR(btnPinkaboo.width), DDetect.X_COOR(btnPinkaboo.height)), btnPinkaboo_over);
            else
                GUI.DrawTexture(new Rect(point_Pinkaboo.x - DDetect.X_COOR(btnPinkaboo.width) / 2, point_Pinkaboo.y, DDetect.X_COOR(btnPinkaboo.width), DDetect.X_COOR(btnPinkaboo.height)), btnPinkaboo);
        } else {
            // Content view: back button at the home position, next arrow flush with the right
            // edge, prev arrow flush with the left, both vertically centred with y =
            // (Screen.height - scaled height) / 2. Example: Screen.height 768 and a scaled arrow
            // height of 100 give y 334.
            if (intChoose == BT_HOME)
                GUI.DrawTexture(new Rect(DDetect.X_COOR(15), DDetect.Y_COOR(15), DDetect.X_COOR(btnBackContent.width), DDetect.X_COOR(btnBackContent.height)), btnBackContentOver);
            else
                GUI.DrawTexture(new Rect(DDetect.X_COOR(15), DDetect.Y_COOR(15), DDetect.X_COOR(btnBackContent.width), DDetect.X_COOR(btnBackContent.height)), btnBackContent);
    
            if (intChoose == BT_NEXT)
                GUI.DrawTexture(new Rect(Screen.width - DDetect.X_COOR(btnNext.width), (Screen.height - DDetect.X_COOR(btnNext.height)) / 2, DDetect.X_COOR(btnNext.width), DDetect.X_COOR(btnNext.height)), btnNextOver);
            else
                GUI.DrawTexture(new Rect(Screen.width - DDetect.X_COOR(btnNext.width), (Screen.height - DDetect.X_COOR(btnNext.height)) / 2, DDetect.X_COOR(btnNext.width), DDetect.X_COOR(btnNext.height)), btnNext);
    
            if (intChoose == BT_PREV)
                GUI.DrawTexture(new Rect(0, (Screen.height - DDetect.X_COOR(btnPrev.height)) / 2, DDetect.X_COOR(btnPrev.width), DDetect.X_COOR(btnPrev.height)), btnPrevOver);
            else
                GUI.DrawTexture(new Rect(0, (Screen.height - DDetect.X_COOR(btnPrev.height)) / 2, DDetect.X_COOR(btnPrev.width), DDetect.X_COOR(btnPrev.height)), btnPrev);
    
            // Play is drawn only when CLevel.staticLevel reaches the character's threshold: Red
            // Rosey 3, Mango 2, Yahooey 5, KaBluey 6, Violetta 4. Dalnelia (4) always shows it and
            // PinkaBoo (7) never does. The finger handlers repeat these same thresholds, and all
            // copies must change together.
            switch (Style) {
                case 1:
                    // The play button's left edge sits 30 scaled units left of the screen centre
                    // and its top 230 scaled units above the bottom; the finger handlers rebuild
                    // this rect with btnPlayOver's size for their hit tests.
                    if (CLevel.staticLevel >= 3)
                        if (intChoose == BT_PLAY)
                            GUI.DrawTexture(new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlay.width), DDetect.X_COOR(btnPlay.height)), btnPlayOver);
                        else
                            GUI.DrawTexture(new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlay.width), DDetect.X_COOR(btnPlay.height)), btnPlay);
                    break;
        
                case 2:
                    if (CLevel.staticLevel >= 2)
                        if (intChoose == BT_PLAY)
                            GUI.DrawTexture(new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlay.width), DDetect.X_COOR(btnPlay.height)), btnPlayOver);
                        else
                            GUI.DrawTexture(new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlay.width), DDetect.X_COOR(btnPlay.height)), btnPlay);
                    break;
        
                case 3:
                    if (CLevel.staticLevel >= 5)
                        if (intChoose == BT_PLAY)
                            GUI.DrawTexture(new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlay.width), DDetect.X_COOR(btnPlay.height)), btnPlayOver);
                        else
                            GUI.DrawTexture(new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlay.width), DDetect.X_COOR(btnPlay.height)), btnPlay);
                    break;
        
                case 4:
                    // Dalnelia's play button has no level check, matching the unconditional
                    // Dalnelia branch in the finger handlers.
                    if (intChoose == BT_PLAY)
                        GUI.DrawTexture(new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlay.width), DDetect.X_COOR(btnPlay.height)), btnPlayOver);
                    else
                        GUI.DrawTexture(new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlay.width), DDetect.X_COOR(btnPlay.height)), btnPlay);
                    break;
        
                case 5:
                    if (CLevel.staticLevel >= 6)
                        if (intChoose == BT_PLAY)
                            GUI.DrawTexture(new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlay.width), DDetect.X_COOR(btnPlay.height)), btnPlayOver);
                        else
                            GUI.DrawTexture(new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlay.width), DDetect.X_COOR(btnPlay.height)), btnPlay);
                    break;
        
                case 6:
                    if (CLevel.staticLevel >= 4)
                        if (intChoose == BT_PLAY)
                            GUI.DrawTexture(new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlay.width), DDetect.X_COOR(btnPlay.height)), btnPlayOver);
                        else
                            GUI.DrawTexture(new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlay.width), DDetect.X_COOR(btnPlay.height)), btnPlay);
                    break;
        
            }
        }
    }

    /// <summary>
    /// Subscribes to FingerGestures' static events, with a matching removal for each in OnDisable;
    /// the two lists must stay in step. OnFingerStationary and OnFingerDragMove both go to
    /// OnMoveCallback, which does nothing.
    /// </summary>
    public virtual void  OnEnable() {
        FingerGestures.OnFingerDown += MeetDalmeza_OnFingerDown;
        FingerGestures.OnFingerUp += MeetDalmeza_OnFingerUp;
        FingerGestures.OnFingerStationary += OnMoveCallback;
        FingerGestures.OnFingerMove += MeetDalmeza_OnFingerMove;
        FingerGestures.OnFingerDragMove += OnMoveCallback;
    }

    public virtual void  OnDisable() {
        FingerGestures.OnFingerDown -= MeetDalmeza_OnFingerDown;
        FingerGestures.OnFingerUp -= MeetDalmeza_OnFingerUp;
        FingerGestures.OnFingerStationary -= OnMoveCallback;
        FingerGestures.OnFingerMove -= MeetDalmeza_OnFingerMove;
        FingerGestures.OnFingerDragMove -= OnMoveCallback;
    }

    /// <summary>
    /// Press phase of the press-and-release scheme: records the button under the finger in
    /// intChoose and returns true, or, in the overview, starts a Jump or PinkaBoo's sound on a
    /// touched character. A press that hits nothing clears intChoose to -1. Nothing navigates or
    /// launches here; that happens in MeetDalmeza_OnFingerUp only when the release lands on the
    /// same button.
    /// </summary>
    public virtual bool MeetDalmeza_OnFingerDown(int fingerIndex, Vector2 fingerPos) {
        // Input is handled only while this scene is loaded, Start has finished, and the component
        // still exists; Unity's overloaded == makes this != null false for a destroyed component.
        // The up and move handlers open with the same guard.
        if (Application.loadedLevelName == "scene3DMeetDalmeza" && isLoading == true && this != null) {
            // The purchase component sees the touch first; if it consumes it, or if its purchase
            // UI is showing (isInAppPurchase), this screen does nothing further. The up and move
            // handlers make the same two checks.
            if (clsInAppPurchase.FingerGestures_OnFingerDown(fingerIndex, fingerPos))
                return true;

            if (clsInAppPurchase.isInAppPurchase)
                return false;

            // fingerPos is treated as a bottom-left screen position: the flipped copy is used for
            // GUI rects, while the raycasts below pass the unflipped position to ScreenPointToRay,
            // which takes bottom-left screen coordinates.
            vector2MoveOver = new Vector2(fingerPos.x, Screen.height - fingerPos.y);


            if (!boolContent) {
                // Test order sets priority where rects overlap: home, then purchase, then the
                // character colliders, then the labels. A touch that hits a character's collider
                // therefore never selects a label, even where the two overlap.
                if (new Rect(DDetect.X_COOR(15), DDetect.Y_COOR(15), DDetect.X_COOR(btnBackOver.width), DDetect.X_COOR(btnBackOver.height)).Contains(vector2MoveOver)) {
                    intChoose = BT_HOME;
                    return true;
                } else if (CLoadingPage.iUnlock == 0) { // 0 is lock
                    if (new Rect(DDetect.X_COOR(10), Screen.height - DDetect.Y_COOR(100), DDetect.X_COOR(btnPurchase.width), DDetect.X_COOR(btnPurchase.height)).Contains(vector2MoveOver)) {
                        intChoose = BT_PURCHASE;
                        return true;
                    }
                }

                Vector3 target = Input.mousePosition;
                target = new Vector3(fingerPos.x, fingerPos.y, target.z);

                // Each character is tested with its own Collider.Raycast, reaching up to 10000
                // units, in a fixed order, and the first hit wins. A hit starts Jump unless Jump
                // is already running, sets the name suffix to 0 and updates the Ani2D clip name.
                RaycastHit hitInfo;
                float maxdist = 10000f;
                Ray ray = Camera.main.ScreenPointToRay(target);

                if (redRoseyFBX.collider.Raycast(ray, out hitInfo, maxdist)) {
                    if (!redRoseyFBX.animation.IsPlaying("Jump")) {
                        redRoseyFBX.animation["Jump"].wrapMode = WrapMode.Once;
                        redRoseyFBX.animation["Jump"].speed = 1;
                        redRoseyFBX.animation.Play("Jump");
                        // Suffix 0 means that in the content view the next step for this character
                        // starts Waving once this Jump ends.
                        redRoseyFBX.name = "redRoseyFBX0";
                        aniRedrosie.NameAnimation = "Jump";
                    }
                    return false;
                } else if (mangoFBX.collider.Raycast(ray, out hitInfo, maxdist)) {
                    if (!mangoFBX.animation.IsPlaying("Jump")) {
                        mangoFBX.animation["Jump"].wrapMode = WrapMode.Once;
                        mangoFBX.animation["Jump"].speed = 1;
                        mangoFBX.animation.Play("Jump");
                        mangoFBX.name = "mangoFBX0";
                        aniMango.NameAnimation = "Jump";
                    }
                    return true;
                } else if (yahooeyFBX.collider.Raycast(ray, out hitInfo, maxdist)) {
                    if (!yahooeyFBX.animation.IsPlaying("Jump")) {
                        yahooeyFBX.animation["Jump"].wrapMode = WrapMode.Once;
                        yahooeyFBX.animation["Jump"].speed = 1;
                        yahooeyFBX.animation.Play("Jump");
                        yahooeyFBX.name = "yahooeyFBX0";
                        aniYahooey.NameAnimation = "Jump";
                    }
                    return true;
                } else if (dalneliaFBX.collider.Raycast(ray, out hitInfo, maxdist)) {
                    if (!dalneliaFBX.animation.IsPlaying("Jump")) {
                        dalneliaFBX.animation["Jump"].wrapMode = WrapMode.Once;
                        dalneliaFBX.animation["Jump"].speed = 1;
                        dalneliaFBX.animation.Play("Jump");
                        dalneliaFBX.name = "dalneliaFBX0";
                        aniDalnelia.NameAnimation = "Jump";
                    }
                    return true;
                } else if (kaBlueyFBX.collider.Raycast(ray, out hitInfo, maxdist)) {
                    if (!kaBlueyFBX.animation.IsPlaying("Jump")) {
                        kaBlueyFBX.animation["Jump"].wrapMode = WrapMode.Once;
                        kaBlueyFBX.animation["Jump"].speed = 1;
                        kaBlueyFBX.animation.Play("Jump");
                        kaBlueyFBX.name = "kaBlueyFBX0";
                        aniKabluey.NameAnimation = "Jump";
                    }
                    return true;
                } else if (violettaFBX.collider.Raycast(ray, out hitInfo, maxdist)) {
                    if (!violettaFBX.animation.IsPlaying("Jump")) {
                        violettaFBX.animation["Jump"].wrapMode = WrapMode.Once;
                        violettaFBX.animation["Jump"].speed = 1;
                        violettaFBX.animation.Play("Jump");
                        violettaFBX.name = "violettaFBX0";
                        aniVioletta.NameAnimation = "Jump";
                    }
                    return true;
                } else if (pinkABooFBX.collider.Raycast(ray, out hitInfo, maxdist)) {
                    if (!this.audio.isPlaying) {
                        this.audio.clip = audio_pinkapoo;
                        this.audio.Play();
                    }
                    return true;
                } else if (new Rect(point_RedRosie.x - DDetect.X_COOR(btnRedRosey.width) / 2, point_RedRosie.y, DDetect.X_COOR(btnRedRosey.width), DDetect.X_COOR(btnRedRosey.height)).Contains(vector2MoveOver)) {
                    intChoose = BT_RED_ROSIE;
                    return true;
                } else if (new Rect(point_Mango.x - DDetect.X_COOR(btnMango.width) / 2, point_Mango.y, DDetect.X_COOR(btnMango.width), DDetect.X_COOR(btnMango.height)).Contains(vector2MoveOver)) {
                    intChoose = BT_MANGO;
                    return true;
                } else if (new Rect(point_Yahooey.x - DDetect.X_COOR(btnYahooey.width) / 2, point_Yahooey.y, DDetect.X_COOR(btnYahooey.width), DDetect.X_COOR(btnYahooey.height)).Contains(vector2MoveOver)) {
                    intChoose = BT_YAHOOEY;
                    return true;
                } else if (new Rect(point_Dalnelia.x - DDetect.X_COOR(btnDalnelia.width) / 2, point_Dalnelia.y, DDetect.X_COOR(btnDalnelia.width), DDetect.X_COOR(btnDalnelia.height)).Contains(vector2MoveOver)) {
                    intChoose = BT_DALNELIA;
                    return true;
                } else if (new Rect(point_Kabluey.x - DDetect.X_COOR(btnKabluey.width) / 2, point_Kabluey.y, DDetect.X_COOR(btnKabluey.width), DDetect.X_COOR(btnKabluey.height)).Contains(vector2MoveOver)) {
                    intChoose = BT_KABLUEY;
                    return true;
                } else if (new Rect(point_Violetta.x - DDetect.X_COOR(btnVioletta.width) / 2, point_Violetta.y, DDetect.X_COOR(btnVioletta.width), DDetect.X_COOR(btnVioletta.height)).Contains(vector2MoveOver)) {
                    intChoose = BT_VIOLETTA;
                    return true;
                } else if (new Rect(point_Pinkaboo.x - DDetect.X_COOR(btnPinkaboo.width) / 2, point_Pinkaboo.y, DDetect.X_COOR(btnPinkaboo.width), DDetect.X_COOR(btnPinkaboo.height)).Contains(vector2MoveOver)) {
                    intChoose = BT_PINKABOO;
                    return true;
                }
            } else {
    
                // Content-view order: back, next, prev, then play for the current Style with the
                // same level thresholds as OnGUI. No character raycasts are made in this view.
                if (new Rect(DDetect.X_COOR(15), DDetect.Y_COOR(15), DDetect.X_COOR(btnBackOver.width), DDetect.X_COOR(btnBackOver.height)).Contains(vector2MoveOver)) {
                    intChoose = BT_HOME;
                    return true;
                } else if (new Rect(Screen.width - DDetect.X_COOR(btnNextOver.width), (Screen.height - DDetect.X_COOR(btnNextOver.height)) / 2, DDetect.X_COOR(btnNextOver.width), DDetect.X_COOR(btnNextOver.height)).Contains(vector2MoveOver)) {
                    intChoose = BT_NEXT;
                    return true;
                } else if (new Rect(0, (Screen.height - DDetect.X_COOR(btnPrevOver.height)) / 2, DDetect.X_COOR(btnPrevOver.width), DDetect.X_COOR(btnPrevOver.height)).Contains(vector2MoveOver)) {
                    intChoose = BT_PREV;
                    return true;
                }
                switch (Style) {
                    case 1:
                        if (CLevel.staticLevel >= 3)
                            if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver)) {
                                intChoose = BT_PLAY;
                                return true;
                            }
                        break;
        
                    case 2:
                        if (CLevel.staticLevel >= 2)
                            if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver)) {
                                intChoose = BT_PLAY;
                                return true;
                            }
                        break;
        
                    case 3:
                        if (CLevel.staticLevel >= 5)
                            if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver)) {
                                intChoose = BT_PLAY;
                                return true;
                            }
                        break;
        
                    case 4:
                        // Dalnelia's play button is accepted at any level, as in OnGUI.
                        if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver)) {
                            intChoose = BT_PLAY;
                            return true;
                        }
                        break;
        
                    case 5:
                        if (CLevel.staticLevel >= 6)
                            if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver)) {
                                intChoose = BT_PLAY;
                                return true;
                            }
                        break;
        
                    case 6:
                        if (CLevel.staticLevel >= 4)
                            if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver)) {
                                intChoose = BT_PLAY;
                                return true;
                            }
                        break;
        
                }
            }
            // Reached when nothing was hit, including a play rect hidden by its level threshold:
            // the pending choice is dropped, so a later release cannot trigger any button.
            intChoose = -1;
        }
        return false;
    }

    /// <summary>
    /// Waits delay seconds, then starts FadeOutText through clsStoryText's own StartCoroutine_Auto,
    /// so the fade runs as a coroutine of that component rather than of this one. If clsStoryText
    /// is null at that point, nothing is started.
    /// </summary>
    public virtual IEnumerator  fadeOutText( float delay ) {
        yield return new WaitForSeconds(delay);
        if (clsStoryText != null)
            clsStoryText.StartCoroutine_Auto(clsStoryText.FadeOutText());
    }

    /// <summary>
    /// Release phase: an action runs only when the finger lifts inside a button's rect and
    /// intChoose still holds that button's id from the press, so sliding onto a button and lifting
    /// does nothing. Each action clears intChoose first. Actions: leave for the home scene, open
    /// the purchase UI, open a character, return to the overview, step with Next/Prev, or launch a
    /// race.
    /// </summary>
    public virtual bool MeetDalmeza_OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown) {
        if (Application.loadedLevelName == "scene3DMeetDalmeza" && isLoading == true && this != null) {
            if (clsInAppPurchase.FingerGestures_OnFingerUp(fingerIndex, fingerPos, timeHeldDown))
                return true;
    
            if (clsInAppPurchase.isInAppPurchase)
                return false;
    
            vector2MoveOver = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
    
            if (!boolContent) {
                // Leaving destroys the "Mouse Gestures" object found by name, loads
                // scene3DHomeScreen, and then clears this component's references through
                // destroy().
                if (new Rect(DDetect.X_COOR(15), DDetect.Y_COOR(15), DDetect.X_COOR(btnBackOver.width), DDetect.X_COOR(btnBackOver.height)).Contains(vector2MoveOver) && intChoose == BT_HOME) {
                    intChoose = -1;
                    clsStoryText.PlayVoiceButtonEffect();
                    Destroy(GameObject.Find("Mouse Gestures"));
                    Application.LoadLevel("scene3DHomeScreen");
                    destroy();
                    return true;
                } else if (CLoadingPage.iUnlock == 0) { // 0 is lock
                    if (new Rect(DDetect.X_COOR(10), Screen.height - DDetect.Y_COOR(100), DDetect.X_COOR(btnPurchase.width), DDetect.X_COOR(btnPurchase.height)).Contains(vector2MoveOver)  && intChoose == BT_PURCHASE) {
                        clsStoryText.PlayVoiceButtonEffect();
    
                        Debug.Log("show in app purchase .........");
                        // Setting isInAppPurchase hands input to the purchase component: from now
                        // on the opening checks of every finger handler route events there and
                        // stop before this screen's own tests.
                        clsInAppPurchase.isInAppPurchase = true;
                        intChoose = -1;
                        return true;
                    }
                }
                // Style must be set before loadAnimation, which reads it to pick the character;
                // setting boolContent switches both drawing and hit-testing to the content view on
                // the next event.
                if (new Rect(point_RedRosie.x - DDetect.X_COOR(btnRedRosey.width) / 2, point_RedRosie.y, DDetect.X_COOR(btnRedRosey.width), DDetect.X_COOR(btnRedRosey.height)).Contains(vector2MoveOver) && intChoose == BT_RED_ROSIE) {
                    intChoose = -1;
                    boolContent = true;
                    Style = 1;
                    loadAnimation();
                    return true;
                } else if (new Rect(point_Mango.x - DDetect.X_COOR(btnMango.width) / 2, point_Mango.y, DDetect.X_COOR(btnMango.width), DDetect.X_COOR(btnMango.height)).Contains(vector2MoveOver) && intChoose == BT_MANGO) {
                    intChoose = -1;
                    boolContent = true;
                    Style = 2;
                    loadAnimation();
                    return true;
                } else if (new Rect(point_Yahooey.x - DDetect.X_COOR(btnYahooey.width) / 2, point_Yahooey.y, DDetect.X_COOR(btnYahooey.width), DDetect.X_COOR(btnYahooey.height)).Contains(vector2MoveOver) && intChoose == BT_YAHOOEY) {
                    intChoose = -1;
                    boolContent = true;
                    Style = 3;
                    loadAnimation();
                    return true;
                } else if (new Rect(point_Dalnelia.x - DDetect.X_COOR(btnDalnelia.width) / 2, point_Dalnelia.y, DDetect.X_COOR(btnDalnelia.width), DDetect.X_COOR(btnDalnelia.height)).Contains(vector2MoveOver) && intChoose == BT_DALNELIA) {
                    intChoose = -1;
                    boolContent = true;
                    Style = 4;
                    loadAnimation();
                    return true;
                } else if (new Rect(point_Kabluey.x - DDetect.X_COOR(btnKabluey.width) / 2, point_Kabluey.y, DDetect.X_COOR(btnKabluey.width), DDetect.X_COOR(btnKabluey.height)).Contains(vector2MoveOver) && intChoose == BT_KABLUEY) {
                    intChoose = -1;
                    boolContent = true;
                    Style = 5;
                    loadAnimation();
                    return true;
                } else if (new Rect(point_Violetta.x - DDetect.X_COOR(btnVioletta.width) / 2, point_Violetta.y, DDetect.X_COOR(btnVioletta.width), DDetect.X_COOR(btnVioletta.height)).Contains(vector2MoveOver) && intChoose == BT_VIOLETTA) {
                    intChoose = -1;
                    boolContent = true;
                    Style = 6;
                    loadAnimation();
                    return true;
                } else if (new Rect(point_Pinkaboo.x - DDetect.X_COOR(btnPinkaboo.width) / 2, point_Pinkaboo.y, DDetect.X_COOR(btnPinkaboo.width), DDetect.X_COOR(btnPinkaboo.height)).Contains(vector2MoveOver) && intChoose == BT_PINKABOO) {
                    intChoose = -1;
                    boolContent = true;
                    Style = 7;
                    loadAnimation();
                    return true;
                }
            } else {
    
                if (new Rect(DDetect.X_COOR(15), DDetect.Y_COOR(15), DDetect.X_COOR(btnBackOver.width), DDetect.X_COOR(btnBackOver.height)).Contains(vector2MoveOver) && intChoose == BT_HOME) {
                    intChoose = -1;
                    clsStoryText.PlayVoiceButtonEffect();
                    // Back in the content view returns to the overview through reloadAll, which
                    // also clears boolContent; Style keeps its value.
                    this.reloadAll();
                    return true;
                } else if (new Rect(Screen.width - DDetect.X_COOR(btnNextOver.width), (Screen.height - DDetect.X_COOR(btnNextOver.height)) / 2, DDetect.X_COOR(btnNextOver.width), DDetect.X_COOR(btnNextOver.height)).Contains(vector2MoveOver) && intChoose == BT_NEXT) {
                    intChoose = -1;
                    // Next wraps past 7 to 1, Prev wraps below 1 to 7; the new character is then
                    // shown, waved and the story text hidden. Example: Style 7 becomes 8, which is
                    // reset to 1, so Red Rosey is shown next.
                    Style++;
                    if (Style > 7)
                        Style = 1;
                    this.loadAnimation();
                    this.wavingAnimation();
                    clsStoryText.PlayVoiceButtonEffect();
                    if (clsStoryText != null)
                        clsStoryText.HideText();
                    return true;
        
                } else if (new Rect(0, (Screen.height - DDetect.X_COOR(btnPrevOver.height)) / 2, DDetect.X_COOR(btnPrevOver.width), DDetect.X_COOR(btnPrevOver.height)).Contains(vector2MoveOver) && intChoose == BT_PREV) {
                    intChoose = -1;
                    Style--;
                    if (Style < 1)
                        Style = 7;
                    this.loadAnimation();
                    this.wavingAnimation();
                    clsStoryText.PlayVoiceButtonEffect();
                    if (clsStoryText != null)
                        clsStoryText.HideText();
                    return true;
        
                }
    
                // Launching sets static fields on ScriptGUI, GUILoading and CARIntroSequence: the
                // race scene name, the character model, shadow material, greeting sound and
                // particle image paths, then loads scene3DARIntroSequence. Each character's level
                // threshold equals its race scene number: Red Rosey 3 for scene3DRacing_3, Mango
                // 2, Yahooey 5, KaBluey 6, Violetta 4, and the unchecked Dalnelia uses
                // scene3DRacing_1.
                switch (Style) {
                    case 1:
                        if (CLevel.staticLevel >= 3)
                            if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver) && intChoose == BT_PLAY) {
                                intChoose = -1;
                                clsStoryText.PlayVoiceButtonEffect();

                                // In every case ScriptGUI.NameScene and GUILoading.levelToLoad are
                                // given the same race scene name, and all fields are set before
                                // Application.LoadLevel.
                                ScriptGUI.NameScene = "scene3DRacing_3";
                                CARIntroSequence.pathCharacter = "RGresources/Characters/RedRosey_Sledge/RedRosey_Waving";
                                CARIntroSequence.pathMaterialShadow = "RGresources/Materials/shadow/shadow_redrosie";
                                CARIntroSequence.pathSoundIntro = "RGresources/Audios/dalmeza/Red Rosey/rrRR_Hi";

                                GUILoading.levelToLoad = "scene3DRacing_3";
                                CARIntroSequence.path_image_particle = "RGresources/Images/effect/redrosie";

                                Application.LoadLevel("scene3DARIntroSequence");
                                destroy();
                                return true;
                            }
                        break;
            
                    case 2:
                        if (CLevel.staticLevel >= 2)
                            if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver) && intChoose == BT_PLAY) {
                                intChoose = -1;
                                clsStoryText.PlayVoiceButtonEffect();
                                ScriptGUI.NameScene = "scene3DRacing_2";
                                CARIntroSequence.pathCharacter = "RGresources/Characters/Mango_RR/Mango_Waving";
                                CARIntroSequence.pathMaterialShadow = "RGresources/Materials/shadow/shadow_mango";
                                CARIntroSequence.pathSoundIntro = "RGresources/Audios/dalmeza/Mango/mRR_Hi";

                                GUILoading.levelToLoad = "scene3DRacing_2";
                                CARIntroSequence.path_image_particle = "RGresources/Images/effect/mango";

                                Application.LoadLevel("scene3DARIntroSequence");
                                destroy();
                                return true;
                            }
                        break;
            
                    case 3:
                        if (CLevel.staticLevel >= 5)
                            if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver) && intChoose == BT_PLAY) {
                                intChoose = -1;
                                clsStoryText.PlayVoiceButtonEffect();
                                ScriptGUI.NameScene = "scene3DRacing_5";
                                CARIntroSequence.pathCharacter = "RGresources/Characters/Yahooey_RR/Yahooey_Waving";
                                CARIntroSequence.pathMaterialShadow = "RGresources/Materials/shadow/shadow_yahooey";
                                CARIntroSequence.pathSoundIntro = "RGresources/Audios/dalmeza/Yahooey/yRR_Hi 1";

                                CARIntroSequence.path_image_particle = "RGresources/Images/effect/yahooey";
                                GUILoading.levelToLoad = "scene3DRacing_5";
                                Application.LoadLevel("scene3DARIntroSequence");
                                destroy();
                                return true;
                            }
                        break;
            
                    // Dalnelia's launch has no level check, matching the unconditional draw and
                    // press tests for her play button.
                    case 4:
                        if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver) && intChoose == BT_PLAY) {
                            intChoose = -1;
                            clsStoryText.PlayVoiceButtonEffect();
                            ScriptGUI.NameScene = "scene3DRacing_1";
                            CARIntroSequence.pathCharacter = "RGresources/Characters/Dalnelia_Scooter/Dalnelia_Waving";
                            CARIntroSequence.pathMaterialShadow = "RGresources/Materials/shadow/shadow_dalnelia";
                            CARIntroSequence.pathSoundIntro = "RGresources/Audios/dalmeza/Dalnelia/kRR_Hi Alt";

                            CARIntroSequence.path_image_particle = "RGresources/Images/effect/dalnelia";
                            GUILoading.levelToLoad = "scene3DRacing_1";
                            Application.LoadLevel("scene3DARIntroSequence");
                            destroy();
                            return true;
                        }
                        break;
            
                    case 5:
                        if (CLevel.staticLevel >= 6)
                            if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver) && intChoose == BT_PLAY) {
                                intChoose = -1;
                                clsStoryText.PlayVoiceButtonEffect();
                                ScriptGUI.NameScene = "scene3DRacing_6";
                                CARIntroSequence.pathCharacter = "RGresources/Characters/KaBluey_RR/KaBluey_Waving";
                                CARIntroSequence.pathMaterialShadow = "RGresources/Materials/shadow/shadow_kabluey";
                                CARIntroSequence.pathSoundIntro = "RGresources/Audios/dalmeza/KaBluey/kRR_Hi";

                                GUILoading.levelToLoad = "scene3DRacing_6";
                                CARIntroSequence.path_image_particle = "RGresources/Images/effect/kabluey";

                                Application.LoadLevel("scene3DARIntroSequence");
                                destroy();
                                return true;
                            }
                        break;
            
                    case 6:
                        if (CLevel.staticLevel >= 4)
                            if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver) && intChoose == BT_PLAY) {
                                intChoose = -1;
                                clsStoryText.PlayVoiceButtonEffect();
                                ScriptGUI.NameScene = "scene3DRacing_4";
                                CARIntroSequence.pathCharacter = "RGresources/Characters/Violetta_Scooter/Violetta_Waving";
                                CARIntroSequence.pathMaterialShadow = "RGresources/Materials/shadow/shadow_violetta";
                                CARIntroSequence.pathSoundIntro = "RGresources/Audios/dalmeza/Violetta/vRR_Hi";

                                GUILoading.levelToLoad = "scene3DRacing_4";
                                CARIntroSequence.path_image_particle = "RGresources/Images/effect/violetta";

                                Application.LoadLevel("scene3DARIntroSequence");
                                destroy();						
                                return true;
                            }
                        break;
                }
            }
		
            // A release that matched no action clears intChoose, so any highlight ends once the
            // finger lifts.
            intChoose = -1;
        }

        return false;
    }

    /// <summary>
    /// Drag phase: keeps intChoose only while the finger stays on the button that was pressed, so
    /// OnGUI's highlight follows the finger and sliding off cancels the press. It never selects a
    /// new button, since each test requires intChoose to already hold that button's id; once
    /// cleared, moving back onto the button does not restore it. In the overview, dragging over a
    /// character also starts its Jump or PinkaBoo's sound.
    /// </summary>
    public virtual bool MeetDalmeza_OnFingerMove(int fingerIndex, Vector2 fingerPos) {
        if (Application.loadedLevelName == "scene3DMeetDalmeza" && isLoading == true && this != null) {
            if (clsInAppPurchase.FingerGestures_OnFingerMove(fingerIndex, fingerPos))
                return true;

            if (clsInAppPurchase.isInAppPurchase)
                return false;

            vector2MoveOver = new Vector2(fingerPos.x, Screen.height - fingerPos.y);

            if (!boolContent) {
                ClsDebug.showLog("MeetDalmeza_OnFingerMove intChoose " + intChoose + " BT_HOME " + BT_HOME);
                if (new Rect(DDetect.X_COOR(15), DDetect.Y_COOR(15), DDetect.X_COOR(btnBackOver.width), DDetect.X_COOR(btnBackOver.height)).Contains(vector2MoveOver) && intChoose == BT_HOME) {
                    intChoose = BT_HOME;
                    return true;
                } else if (CLoadingPage.iUnlock == 0) { // 0 is lock
                    if (new Rect(DDetect.X_COOR(10), Screen.height - DDetect.Y_COOR(100), DDetect.X_COOR(btnPurchase.width), DDetect.X_COOR(btnPurchase.height)).Contains(vector2MoveOver)  && intChoose == BT_PURCHASE) {
                        intChoose = BT_PURCHASE;
                        return true;
                    }
                }
                if (new Rect(point_RedRosie.x - DDetect.X_COOR(btnRedRosey.width) / 2, point_RedRosie.y, DDetect.X_COOR(btnRedRosey.width), DDetect.X_COOR(btnRedRosey.height)).Contains(vector2MoveOver) && intChoose == BT_RED_ROSIE) {
                    intChoose = BT_RED_ROSIE;
                    return true;
                } else if (new Rect(point_Mango.x - DDetect.X_COOR(btnMango.width) / 2, point_Mango.y, DDetect.X_COOR(btnMango.width), DDetect.X_COOR(btnMango.height)).Contains(vector2MoveOver) && intChoose == BT_MANGO) {
                    intChoose = BT_MANGO;
                    return true;
                } else if (new Rect(point_Yahooey.x - DDetect.X_COOR(btnYahooey.width) / 2, point_Yahooey.y, DDetect.X_COOR(btnYahooey.width), DDetect.X_COOR(btnYahooey.height)).Contains(vector2MoveOver) && intChoose == BT_YAHOOEY) {
                    intChoose = BT_YAHOOEY;
                    return true;
                } else if (new Rect(point_Dalnelia.x - DDetect.X_COOR(btnDalnelia.width) / 2, point_Dalnelia.y, DDetect.X_COOR(btnDalnelia.width), DDetect.X_COOR(btnDalnelia.height)).Contains(vector2MoveOver) && intChoose == BT_DALNELIA) {
                    intChoose = BT_DALNELIA;
                    return true;
                } else if (new Rect(point_Kabluey.x - DDetect.X_COOR(btnKabluey.width) / 2, point_Kabluey.y, DDetect.X_COOR(btnKabluey.width), DDetect.X_COOR(btnKabluey.height)).Contains(vector2MoveOver) && intChoose == BT_KABLUEY) {
                    intChoose = BT_KABLUEY;
                    return true;
                } else if (new Rect(point_Violetta.x - DDetect.X_COOR(btnVioletta.width) / 2, point_Violetta.y, DDetect.X_COOR(btnVioletta.width), DDetect.X_COOR(btnVioletta.height)).Contains(vector2MoveOver) && intChoose == BT_VIOLETTA) {
                    intChoose = BT_VIOLETTA;
                    return true;
                } else if (new Rect(point_Pinkaboo.x - DDetect.X_COOR(btnPinkaboo.width) / 2, point_Pinkaboo.y, DDetect.X_COOR(btnPinkaboo.width), DDetect.X_COOR(btnPinkaboo.height)).Contains(vector2MoveOver) && intChoose == BT_PINKABOO) {
                    intChoose = BT_PINKABOO;
                    return true;
                }

                // A character hit returns before the reset at the end, so a pressed label stays
                // chosen while the finger passes over a character model.
                Vector3 target = Input.mousePosition;
                target = new Vector3(fingerPos.x, fingerPos.y, target.z);

                RaycastHit hitInfo;
                float maxdist = 10000f;
                Ray ray = Camera.main.ScreenPointToRay(target);

                if (redRoseyFBX.collider.Raycast(ray, out hitInfo, maxdist)) {
                    if (!redRoseyFBX.animation.IsPlaying("Jump")) {
                        redRoseyFBX.animation["Jump"].wrapMode = WrapMode.Once;
                        redRoseyFBX.animation["Jump"].speed = 1;
                        redRoseyFBX.animation.Play("Jump");
                        redRoseyFBX.name = "redRoseyFBX0";
                        aniRedrosie.NameAnimation = "Jump";
                    }
                    return false;
                } else if (mangoFBX.collider.Raycast(ray, out hitInfo, maxdist)) {
                    if (!mangoFBX.animation.IsPlaying("Jump")) {
                        mangoFBX.animation["Jump"].wrapMode = WrapMode.Once;
                        mangoFBX.animation["Jump"].speed = 1;
                        mangoFBX.animation.Play("Jump");
                        mangoFBX.name = "mangoFBX0";
                        aniMango.NameAnimation = "Jump";
                    }
                    return true;
                } else if (yahooeyFBX.collider.Raycast(ray, out hitInfo, maxdist)) {
                    if (!yahooeyFBX.animation.IsPlaying("Jump")) {
                        yahooeyFBX.animation["Jump"].wrapMode = WrapMode.Once;
                        yahooeyFBX.animation["Jump"].speed = 1;
                        yahooeyFBX.animation.Play("Jump");
                        yahooeyFBX.name = "yahooeyFBX0";
                        aniYahooey.NameAnimation = "Jump";
                    }
                    return true;
                } else if (dalneliaFBX.collider.Raycast(ray, out hitInfo, maxdist)) {
                    if (!dalneliaFBX.animation.IsPlaying("Jump")) {
                        dalneliaFBX.animation["Jump"].wrapMode = WrapMode.Once;
                        dalneliaFBX.animation["Jump"].speed = 1;
                        dalneliaFBX.animation.Play("Jump");
                        dalneliaFBX.name = "dalneliaFBX0";
                        aniDalnelia.NameAnimation = "Jump";
                    }
                    return true;
                } else if (kaBlueyFBX.collider.Raycast(ray, out hitInfo, maxdist)) {
                    if (!kaBlueyFBX.animation.IsPlaying("Jump")) {
                        kaBlueyFBX.animation["Jump"].wrapMode = WrapMode.Once;
                        kaBlueyFBX.animation["Jump"].speed = 1;
                        kaBlueyFBX.animation.Play("Jump");
                        kaBlueyFBX.name = "kaBlueyFBX0";
                        aniKabluey.NameAnimation = "Jump";
                    }
                    return true;
                } else if (violettaFBX.collider.Raycast(ray, out hitInfo, maxdist)) {
                    if (!violettaFBX.animation.IsPlaying("Jump")) {
                        violettaFBX.animation["Jump"].wrapMode = WrapMode.Once;
                        violettaFBX.animation["Jump"].speed = 1;
                        violettaFBX.animation.Play("Jump");
                        violettaFBX.name = "violettaFBX0";
                        aniVioletta.NameAnimation = "Jump";
                    }
                    return true;
                } else if (pinkABooFBX.collider.Raycast(ray, out hitInfo, maxdist)) {
                    if (!this.audio.isPlaying) {
                        this.audio.clip = audio_pinkapoo;
                        this.audio.Play();
                    }
                    return true;
                }
            } else {
                // Content view uses the same keep-only-if-still-on-it rule for back, next, prev
                // and the level-gated play button.
                if (new Rect(DDetect.X_COOR(15), DDetect.Y_COOR(15), DDetect.X_COOR(btnBackOver.width), DDetect.X_COOR(btnBackOver.height)).Contains(vector2MoveOver) && intChoose == BT_HOME) {
                    intChoose = BT_HOME;
                    return true;
                } else
                if (new Rect(Screen.width - DDetect.X_COOR(btnNext.width), (Screen.height - DDetect.X_COOR(btnNext.height)) / 2, DDetect.X_COOR(btnNext.width), DDetect.X_COOR(btnNext.height)).Contains(vector2MoveOver) && intChoose == BT_NEXT) {
                    intChoose = BT_NEXT;
                    return true;
                } else
                if (new Rect(0, (Screen.height - DDetect.X_COOR(btnPrev.height)) / 2, DDetect.X_COOR(btnPrev.width), DDetect.X_COOR(btnPrev.height)).Contains(vector2MoveOver) && intChoose == BT_PREV) {
                    intChoose = BT_PREV;
                    return true;
                }
                switch (Style) {
                    case 1:
                        if (CLevel.staticLevel >= 3)
                            if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver) && intChoose == BT_PLAY) {
                                intChoose = BT_PLAY;
                                return true;
                            }
                        break;
            
                    case 2:
                        if (CLevel.staticLevel >= 2)
                            if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver) && intChoose == BT_PLAY) {
                                intChoose = BT_PLAY;
                                return true;
                            }
                        break;
            
                    case 3:
                        if (CLevel.staticLevel >= 5)
                            if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver) && intChoose == BT_PLAY) {
                                intChoose = BT_PLAY;
                                return true;
                            }
                        break;
            
                    case 4:
                        if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver) && intChoose == BT_PLAY) {
                            intChoose = BT_PLAY;
                            return true;
                        }
                        break;
            
                    case 5:
                        if (CLevel.staticLevel >= 6)
                            if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver) && intChoose == BT_PLAY) {
                                intChoose = BT_PLAY;
                                return true;
                            }
                        break;
            
                    case 6:
                        if (CLevel.staticLevel >= 4)
                            if (new Rect(Screen.width / 2 - DDetect.X_COOR(30), Screen.height - DDetect.Y_COOR(230), DDetect.X_COOR(btnPlayOver.width), DDetect.X_COOR(btnPlayOver.height)).Contains(vector2MoveOver) && intChoose == BT_PLAY) {
                                intChoose = BT_PLAY;
                                return true;
                            }
                        break;
            
                }
            }
            // Any move that is not over the pressed button, including every move while nothing is
            // held, ends here with intChoose cleared.
            intChoose = -1;
        }
        return false;
    }

    /// <summary>
    /// Subscribed to OnFingerStationary and OnFingerDragMove; with an empty body those events
    /// change nothing on this screen.
    /// </summary>
    public virtual void  OnMoveCallback(int fingerIndex, Vector2 fingerPos) {
    }

    /// <summary>
    /// Empty; nothing in this class calls it.
    /// </summary>
    public virtual void  Main() {
    }
}
