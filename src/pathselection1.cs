/*
 * Runs the theme selection screen: it shows lock overlays for unbought themes, buys themes with
 * TotalEarning, and records the chosen theme for the next scene. Start reads the purchase flags
 * (desertpath, snowpath, seapath, randompath) and sets each level's first child active while that
 * theme is locked. Each frame, Update mirrors the volume preference and raycasts from the main
 * camera; on a left-button release it passes the hit to selectLevel. Clicking a locked theme with
 * at least 1000 earnings stores pendingLevel and slides lockDialog in; an "ok" hit then charges
 * 1000, unlocks the theme and slides the dialog out. Clicking an unlocked theme sets exactly one
 * of the theme flags to 1 and loads "mode Selection".
 */
using UnityEngine;


public class pathselection1 : MonoBehaviour 
{
	/// <summary>
	/// Clip played once for every recognised button hit.
	/// </summary>
	public AudioClip adio;
	Ray myRay;
	RaycastHit hit;
	public GameObject lockDialog;
	/// <summary>
	/// Index 0 is hills, 1 desert, 2 snow, 3 sea and 4 random; these match the pendingLevel values.
	/// Child 0 of each entry is its lock overlay.
	/// </summary>
	public GameObject[] levels;
	/// <summary>
	/// -1 means no purchase is waiting for confirmation; 1 to 4 name the theme shown in lockDialog.
	/// </summary>
	int pendingLevel=-1;

	void Start () 
	{
		levels[0].transform.GetChild(0).gameObject.SetActive(false);

		// A stored value other than 0 or 1 leaves the overlay as the scene placed it.
		if(PlayerPrefs.GetInt("desertpath")==0)
		{
			levels[1].transform.GetChild(0).gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("desertpath")==1)
		{
			levels[1].transform.GetChild(0).gameObject.SetActive(false);
		}

		if(PlayerPrefs.GetInt("snowpath")==0)
		{
			levels[2].transform.GetChild(0).gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("snowpath")==1)
		{
			levels[2].transform.GetChild(0).gameObject.SetActive(false);
		}

		if(PlayerPrefs.GetInt("seapath")==0)
		{
			levels[3].transform.GetChild(0).gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("seapath")==1)
		{
			levels[3].transform.GetChild(0).gameObject.SetActive(false);
		}

		if (PlayerPrefs.GetInt ("randompath") == 0) {
			levels [4].transform.GetChild (0).gameObject.SetActive (true);
		} else if (PlayerPrefs.GetInt ("randompath") == 1) {
			levels [4].transform.GetChild (0).gameObject.SetActive (false);
		}

		// Hills is marked as bought on every start, so its branch in selectLevel never asks for
		// payment.
		PlayerPrefs.SetInt ("hillspath", 1);
	}

	void Update () 
	{
		// Only 0 and 1 change the volume; any other stored value leaves it unchanged.
		if(PlayerPrefs.GetInt("volume")==0) {audio.volume=0;}
		else if(PlayerPrefs.GetInt("volume")==1) {audio.volume=1;}
		myRay=Camera.main.ScreenPointToRay(Input.mousePosition);
		// The ray is cast every frame, but a level is chosen only on the frame the left button is
		// released over a collider.
		if (Physics.Raycast(myRay, out hit) && Input.GetMouseButtonUp(0))
		{
			selectLevel(hit);
		}
	}
	
	#region levelselection
	//level  selection
	void selectLevel(RaycastHit hit)
	{
		// This and the "ok" test are separate ifs, so the theme checks below still run after the
		// back button is handled.
		if (hit.collider.name == "Back Button") 
		{
			audio.PlayOneShot(adio);
			Application.LoadLevel("Vehicle Selection");
		}
		// With pendingLevel at -1, an "ok" hit only plays the sound.
		if (hit.collider.tag == "ok") 
		{
				audio.PlayOneShot(adio);

			if(pendingLevel == 1)
			{
				PlayerPrefs.SetInt("desertpath",1);
				levels[pendingLevel].transform.GetChild(0).gameObject.SetActive(false);
				// The balance is not checked again here; it was at least 1000 when pendingLevel
				// was set, so 1500 becomes 500.
				PlayerPrefs.SetInt ( "TotalEarning" , PlayerPrefs.GetInt ( "TotalEarning" ) - 1000  );
				// A y of -6 slides the dialog out of view over one second, and a y of 0 slides it
				// back in.
				iTween.MoveTo(lockDialog,iTween.Hash("y",-6f,"easeType",iTween.EaseType.easeInBack,"loopType",iTween.LoopType.none,"time",1.0f));
				// Clearing pendingLevel means a second OK click charges nothing.
				pendingLevel=-1;
			}
			
			else if(pendingLevel == 2)
			{
				PlayerPrefs.SetInt("snowpath",1);
				levels[pendingLevel].transform.GetChild(0).gameObject.SetActive(false);
				PlayerPrefs.SetInt ( "TotalEarning" , PlayerPrefs.GetInt ( "TotalEarning" ) - 1000  );
				iTween.MoveTo(lockDialog,iTween.Hash("y",-6f,"easeType",iTween.EaseType.easeInBack,"loopType",iTween.LoopType.none,"time",1.0f));
				pendingLevel=-1;
			}
			else if(pendingLevel == 3)
			{
				PlayerPrefs.SetInt("seapath",1);
				levels[pendingLevel].transform.GetChild(0).gameObject.SetActive(false);
				PlayerPrefs.SetInt ( "TotalEarning" , PlayerPrefs.GetInt ( "TotalEarning" ) - 1000  );
				iTween.MoveTo(lockDialog,iTween.Hash("y",-6f,"easeType",iTween.EaseType.easeInBack,"loopType",iTween.LoopType.none,"time",1.0f));
				pendingLevel=-1;
			}
			else if(pendingLevel == 4)
			{
				PlayerPrefs.SetInt("randompath",1);
				levels[pendingLevel].transform.GetChild(0).gameObject.SetActive(false);
				PlayerPrefs.SetInt ( "TotalEarning" , PlayerPrefs.GetInt ( "TotalEarning" ) - 1000  );
				iTween.MoveTo(lockDialog,iTween.Hash("y",-6f,"easeType",iTween.EaseType.easeInBack,"loopType",iTween.LoopType.none,"time",1.0f));
				pendingLevel=-1;
			}

		}
		// Hills needs no purchase check because Start sets hillspath to 1.
		if (hit.collider.tag == "hills") 
		{
			audio.PlayOneShot(adio);
			if(PlayerPrefs.GetInt("hillspath")==1)
			{
				PlayerPrefs.SetInt("desert",0);
				PlayerPrefs.SetInt("snow",0);
				PlayerPrefs.SetInt("random",0);
				PlayerPrefs.SetInt("hill",1);
				PlayerPrefs.SetInt("sea",0);
				Application.LoadLevel("mode Selection");	
			}

		} 
		else if (hit.collider.tag == "desert") 
		{
			audio.PlayOneShot(adio);
			// Nothing happens if the theme is locked and earnings are under 1000. The purchase
			// branch does not change desertpath, so the load below cannot fire on the same click.
			if(PlayerPrefs.GetInt("desertpath")==0 && PlayerPrefs.GetInt ( "TotalEarning" ) >= 1000)
			{
				pendingLevel=1;

				iTween.MoveTo(lockDialog,iTween.Hash("y",0f,"easeType",iTween.EaseType.easeInBack,"loopType",iTween.LoopType.none,"time",1.0f));
			}
			
			if(PlayerPrefs.GetInt("desertpath")==1)
			{
				// Exactly one theme flag is 1, and pathgenerator tests these flags to pick the
				// road theme.
				PlayerPrefs.SetInt("desert",1);
				PlayerPrefs.SetInt("snow",0);
				PlayerPrefs.SetInt("random",0);
				PlayerPrefs.SetInt("hill",0);
				PlayerPrefs.SetInt("sea",0);
				Application.LoadLevel("mode Selection");	
			}
		} 
		else if (hit.collider.tag == "snow1") 
		{
			audio.PlayOneShot(adio);
			if(PlayerPrefs.GetInt("snowpath")==0 && PlayerPrefs.GetInt ( "TotalEarning" ) >= 1000)
			{
				pendingLevel=2;

				iTween.MoveTo(lockDialog,iTween.Hash("y",0f,"easeType",iTween.EaseType.easeInBack,"loopType",iTween.LoopType.none,"time",1.0f));
			}
			
			if(PlayerPrefs.GetInt("snowpath")==1)
			{
				PlayerPrefs.SetInt("desert",0);
				PlayerPrefs.SetInt("snow",1);
				PlayerPrefs.SetInt("random",0);
				PlayerPrefs.SetInt("hill",0);
				PlayerPrefs.SetInt("sea",0);
				Application.LoadLevel("mode Selection");	
			}
		} 
		else if (hit.collider.tag == "sea") 
		{
			audio.PlayOneShot(adio);
			if(PlayerPrefs.GetInt("seapath")==0 && PlayerPrefs.GetInt ( "TotalEarning" ) >= 1000)
			{
				pendingLevel=3;
				iTween.MoveTo(lockDialog,iTween.Hash("y",0f,"easeType",iTween.EaseType.easeInBack,"loopType",iTween.LoopType.none,"time",1.0f));
			}
			
			if(PlayerPrefs.GetInt("seapath")==1)
			{
				PlayerPrefs.SetInt("desert",0);
				PlayerPrefs.SetInt("snow",0);
				PlayerPrefs.SetInt("random",0);
				PlayerPrefs.SetInt("hill",0);
				PlayerPrefs.SetInt("sea",1);
				Application.LoadLevel("mode Selection");	
			}
		}
		else if (hit.collider.tag == "random") 
		{
			audio.PlayOneShot(adio);
			if(PlayerPrefs.GetInt("randompath")==0 && PlayerPrefs.GetInt ( "TotalEarning" ) >= 1000)
			{
				pendingLevel=4;
				iTween.MoveTo(lockDialog,iTween.Hash("y",0f,"easeType",iTween.EaseType.easeInBack,"loopType",iTween.LoopType.none,"time",1.0f));
			}
			
			if(PlayerPrefs.GetInt("randompath")==1)
			{
				PlayerPrefs.SetInt("desert",0);
				PlayerPrefs.SetInt("snow",0);
				// This flag makes pathgenerator draw a theme at start and again each time a slot
				// is recycled.
				PlayerPrefs.SetInt("random",1);
				PlayerPrefs.SetInt("hill",0);
				PlayerPrefs.SetInt("sea",0);
				Application.LoadLevel("mode Selection");	
			}
		}
	}
	#endregion
}
