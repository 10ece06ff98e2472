using UnityEngine;

// Add a GUITexture component when adding this script to GameObject
[RequireComponent (typeof(GUITexture))]
public class ButtonController : MonoBehaviour 
{
    public enum ButtonActions { OpenURL, LoadScene, PauseGame, ResumeGame, CallFuntion, None }
	public float zOrder = 0.0f;
	// States we want to use
	private Vector3 normalVector; // Normal scale
	private Vector3 hoverVector; // Hover scale

	// Normal and hover textures to be assigned
	public Texture normalTexture; // Normal texture
	public Texture hoverTexture; // Hover texture

    public GameObject ClassReference;
    public string SceneNameOrURL;
    public bool doAdditionalWork;


    // Button Actions
    public ButtonActions action = ButtonActions.None;
    public bool alterTimeScale = true; // pause game. by changing timescale

    // Flags
	public bool UseHoverImage = false; // Is hover?
	public bool UseHoverScale = true; // Is hover scaling enabled?


    /// <summary>
    /// Layout is authored for a 960x640 screen. scale is in design pixels and converted using the
    /// current screen height.
    /// </summary>
    public float designWidth = 960, designHeight = 640;
    public Rect scale = new Rect(0f, 0f, 100f, 100f);
    public float scaling = 0.0f;
    // Hover scale factor
    public float HoverScaleFactor = 0.1f; // 10%

    public Transform mTransform()
    {
        return this.transform;
    }
    public GUITexture mGUITexture()
    {
        return this.guiTexture;
    }
    /// <summary>
    /// Hover scaling and hover image are mutually exclusive. Enabling one turns the other off.
    /// </summary>
    public void SetUseHoverScale(bool v)
    {
        UseHoverScale = v;
        if (UseHoverScale) { UseHoverImage = false; }
    }
    public void SetUseHoverImage(bool v)
    {
        UseHoverImage = v;
        if (UseHoverImage) { UseHoverScale = false; }
    }

    public void setTexture(Texture texture)
    {
        this.guiTexture.texture = texture;
    }

	public void SetHoverScaleFactor(float scale)
	{
		HoverScaleFactor = scale;
		// hoverVector derives from normalVector, which Start zeroes. Calling this before Start
		// uses a zero vector, and the result stays zero after it too.
		hoverVector = new Vector3(normalVector.x * (1 + HoverScaleFactor), normalVector.y * (1 + HoverScaleFactor), normalVector.z);
	}


	void OnMouseEnter()
	{
		if(UseHoverImage) // If hover bool is true
			guiTexture.texture = hoverTexture; // Hover image on mouse over
		else if (UseHoverScale) // else use the scale
		{ 
			transform.localScale = hoverVector; // Button gets bigger
			// scaling drives the pixelInset growth in Update. For example, 0.1 makes the button
			// 10% larger, centred on its anchor.
			scaling = HoverScaleFactor;
		}
	}

	void OnMouseExit()
	{
		if(UseHoverImage)
			guiTexture.texture = normalTexture; // Set normal image back on mouse out
		else if (UseHoverScale)
		{ 
			transform.localScale = normalVector; // Button gets normal size
			scaling = 0.0f;
		}
	}
	
	void OnMouseDown()
	{
		if(UseHoverImage) // If we want hover image
			guiTexture.texture = gameObject.GetComponent<ButtonController>().hoverTexture; // It gets a hoverTexture
		else if (UseHoverScale) // Hoverscale
		{ 
			transform.localScale = hoverVector; // Get bigger on mouse down
			scaling = HoverScaleFactor;
		}
	}

	void OnMouseUp()
	{
        if (UseHoverImage)
            guiTexture.texture = gameObject.GetComponent<ButtonController>().normalTexture; // setting normal texture on mouse up
		else if (UseHoverScale)
		{
			transform.localScale = normalVector; // Scale back to normal
			scaling = 0.0f;
		}

        // The action fires on mouse up, after the visual state has been restored. SceneNameOrURL
        // holds a scene name, a URL or a message name depending on action.
        switch (action)
        {
            case ButtonActions.LoadScene:
                Application.LoadLevel(SceneNameOrURL);
                break;
            case ButtonActions.OpenURL:
                Application.OpenURL(SceneNameOrURL);
                break;
            case ButtonActions.CallFuntion:
                ClassReference.SendMessage(SceneNameOrURL);
                break;
            case ButtonActions.PauseGame:
                if(doAdditionalWork)
                    ClassReference.SendMessage(SceneNameOrURL);
                if (alterTimeScale)
                    Time.timeScale = 0;
                break;
            case ButtonActions.ResumeGame:
                if (doAdditionalWork)
                    ClassReference.SendMessage(SceneNameOrURL);
                if (alterTimeScale)
                    Time.timeScale = 1;
                break;
        }
	}

	void Start()
	{
		// Reset position and scale; placement is done through pixelInset
		transform.position = new Vector3(0, 0, 0);
		// A zero scale leaves pixelInset alone to size the texture, so hover changes to localScale
		// have no visible effect. Hover growth comes from scaling instead.
		this.transform.localScale = new Vector3(0, 0, 0);
		normalTexture = guiTexture.texture; // Set normal image to the assigned one in the editor
		normalVector = transform.localScale; // Set vector3
		hoverVector = new Vector3(normalVector.x * (1 + HoverScaleFactor), normalVector.y * (1 + HoverScaleFactor), normalVector.z); // Set hover vector3
		guiTexture.pixelInset = new Rect(GetValue(scale.x), GetValue(scale.y), GetValue(scale.width), GetValue(scale.height)); // Set initialInsets
	}
	
	void Update () 
	{
        // The pause button shows only while time runs, and the resume button only while paused.
        // This assumes timeScale is exactly 0 or 1, and other values leave visibility unchanged.
        if (action == ButtonActions.PauseGame)
        {
            if (Time.timeScale == 0 && this.guiTexture.enabled)
                this.guiTexture.enabled = false;
            else if (Time.timeScale == 1 && !this.guiTexture.enabled)
                this.guiTexture.enabled = true;
        }
        else if (action == ButtonActions.ResumeGame)
        {
            if (Time.timeScale == 0 && !this.guiTexture.enabled)
                this.guiTexture.enabled = true;
            else if (Time.timeScale == 1 && this.guiTexture.enabled)
                this.guiTexture.enabled = false;
        }

        // Set pixelInsets
        mGUITexture().pixelInset = new Rect(
            -((GetValue(scale.width) * scaling) / 2),
               -((GetValue(scale.height) * scaling) / 2), // offset by the value we scale
				  GetValue(scale.width) + GetValue(scale.width) * scaling,
				   GetValue(scale.height) + GetValue(scale.height) * scaling// scale according to the designHeight
				 );
        // Position is in viewport fractions. GetX adds half of any extra width beyond the design
        // aspect, centring the layout on wider screens.
        mTransform().position = new Vector3(GetX(scale.x) / GetMainGameViewSize().x,
                                            GetValue(scale.y) / GetMainGameViewSize().y , zOrder);
	}

	float GetX(float value)
	{
		float designAspect = designWidth / designHeight;
        float aspect = GetMainGameViewSize().x / GetMainGameViewSize().y;
		float diff = aspect / designAspect ;
		float diffx = 0 ;
		if (diff > 1) {
			// Example: on a 1920x1080 screen the aspect is 1.778 against a design of 1.5, so diff
			// is 1.185. diffx is 0.185*1.5*1080 = 300, the width beyond 1620 px, and the offset is 150 px.
			diffx = (diff-1) * designAspect * GetMainGameViewSize().y;		
		}
		return ((value * GetMainGameViewSize().y )/ (designHeight)) + ( (diffx)/2) ;
	}

	float GetY(float value)
	{
		float designAspect = designWidth / designHeight;
		float aspect = GetMainGameViewSize().x / GetMainGameViewSize().y;
		float diff = aspect / designAspect;
		Debug.Log ("diffy: " + diff);
		
		return ((value * GetMainGameViewSize().y )/ (designHeight));
	}
	
	float GetValue(float value)
	{
		// Converts design pixels to screen pixels by height only. For example, 100 at 1080 px tall
		// gives 100*1080/640 = 168.75.
		return (value * GetMainGameViewSize().y )/ (designHeight);
	}
	
	// Get the game view dimensions
	public static Vector2 GetMainGameViewSize()
	{
		return new Vector2(Screen.width, Screen.height);
	}
}
