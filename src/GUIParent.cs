using UnityEngine;

/// <summary>
/// Info page: a full-screen background, vertically scrolling text and a home button.
/// </summary>
[System.Serializable]
public class GUIParent : MonoBehaviour
{
	public GUISkin customSkin;	
	public Texture aTexture;
	public Texture aTextureText;
	public GUIStyle rowSelectedStyle;
	int selected= -1;
	float scrollVelocity;
	float timeTouchPhaseEnded;
	float inertiaDuration= 0.5f;
	float previousDelta;
	
	//The scroll position
	public Vector2 scrollPosition = Vector2.zero;
	
	//Number of rows
	public int numRows;
	
	//Row size
	public Vector2 rowSize;
	
	//Window margin
	public Vector2 windowMargin;
	
	//List margin
	public Vector2 listMargin;
	
	//Create a window rect
	private Rect windowRect;
	
	public GUIStyle stlye;
	
	public Texture homeTexture;
	
	public virtual void Start ()
	{

	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		RuntimePlatform platform = Application.platform;
		// Touch scrolling only runs on iPhone; other platforms use the scroll view's own input.
		if(platform == RuntimePlatform.IPhonePlayer && Input.touchCount > 0)
		{
	        Touch touch = Input.touches[0];
	        if (touch.phase == TouchPhase.Moved)
                {
					//Scroll the scroll pane using the first touch
	                scrollPosition.y += touch.deltaPosition.y;
					
					// The scroll offset is clamped to the range -50 to 1000.
					if(scrollPosition.y > 1000)
						scrollPosition.y = 1000;
						
					if(scrollPosition.y < -50)
						scrollPosition.y = -50;
                }
		}
	}
	
	public virtual void OnGUI ()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),aTexture);
		// Apply the custom skin
		GUI.skin = customSkin;
		
		// Start the scrollview
		if(Screen.height > 700)
			this.scrollPosition = GUI.BeginScrollView(new Rect(0, (Screen.height/2), Screen.width + 100, Screen.height/4), this.scrollPosition, new Rect(0, Screen.height*10, Screen.width - 100, Screen.height * 1.4f));
		else
			this.scrollPosition = GUI.BeginScrollView(new Rect(0, (Screen.height/2), Screen.width + 100, Screen.height/4), this.scrollPosition, new Rect(0, Screen.height*10, Screen.width - 100, Screen.height * 1.9f));
			GUI.DrawTexture(new Rect(Screen.width/2 - (aTextureText.width/3),Screen.height*10,aTextureText.width,aTextureText.height),aTextureText);
			GUI.EndScrollView();
		
		// An invisible styled button takes the click, and the home icon is drawn over it
		// afterwards.
		if (GUI.Button(new Rect(20,20,homeTexture.width,homeTexture.height),string.Empty,stlye)) {
			Application.LoadLevel("scene3DHomeScreen");
		}
		GUI.DrawTexture(new Rect(20,20,homeTexture.width,homeTexture.height),homeTexture);
	}
	
	//Converts a touch position to a row index
    public virtual int TouchToRowIndex(Vector2 touchPos)
    {
        //Find the y pos of the touch position, flipping the y value because of differences in y axis directions between input and GUI coordinates.
        float yPos = Screen.height - touchPos.y;

        //Include the scroll position
        yPos += scrollPosition.y;
        
        //Remove the window margin and list margin
        yPos -= windowMargin.y;
        yPos -= listMargin.y;
        
        //Calculate where we are in rows
        int row = (int)(yPos / rowSize.y);
        
        //Clamp row
        row = Mathf.Min(row, numRows);
        
        return row;
    }
}
