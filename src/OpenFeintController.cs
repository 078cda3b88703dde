using UnityEngine;
using OpenFeint;
using Prime31;

public class OpenFeintController : MonoBehaviour {

	//angry vikings api info
	private const string appName = "Angry Viking";
	private const string key = "YOUR_OPENFEINT_PRODUCT_KEY";
	private const string secret = "YOUR_OPENFEINT_PRODUCT_SECRET";
	private const string id = "YOUR_OPENFEINT_APP_ID";
	
	// Public instance of the OpenFeintFacade class
	public  static OpenFeintFacade openFeint;
	
	static OpenFeintController instance;
	
	
	void Awake () {
        // The first controller is kept across scene loads, and any later one destroys its whole
        // GameObject.
        if (instance == null) { // If the static variable "instance" is not
            				    // assigned
                instance = this;    // Assign this object to the variable
                DontDestroyOnLoad(this); // Set this object to persist
        } else { // "instance" is alread assigned to another gameObject
            Destroy(gameObject); // Destroy this gameObject
        }
		
	}
	
	/// <summary>
	/// The facade is built here, not in Awake, so openFeint stays null until this Start runs.
	/// </summary>
	void Start () {
		
		// Create our OpenFeintFacade object
		openFeint = new OpenFeintFacade();
		
		// Initialize the OpenFeint engine
		Init();
		
		
		if(!Application.isEditor && openFeint.isUserLoggedIn()){
			openFeint.SubmitHighScore(PlayerPrefs.GetInt("1"), "New HighScore", "735977", false);
		}
		
			
	}
	
	public static void Init(){
		// Skipped in the editor, when already logged in, or once initialized, so calling it again
		// does not reinitialize.
		if(!Application.isEditor && !openFeint.isUserLoggedIn() && !openFeint.isInitialized()) {
			
			Debug.Log("---- INIT OpenFeint ----");
			openFeint.Init(
			appName,
			key,
			secret,
			id);
			
		}
	}
	

    /**
     * Report player´s score to the given leaderboard
     */
    public static void ReportScore(int score, string leaderboard)
    {
        // Outside these conditions the score is dropped, not queued.
        if (!Application.isEditor && openFeint.isUserLoggedIn())
        {
			openFeint.SubmitScore(leaderboard, score);
        }
    }
	
    public void ViewDashboard()
    {	
		Debug.Log("run dashborad");
        // In the editor this only logs.
        if (!Application.isEditor)
        {
			openFeint.LaunchDashboard();
        }
    }
	
}
