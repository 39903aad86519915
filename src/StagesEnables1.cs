/*
 * Drives a stage-select grid of GUITexture buttons for one world, chosen by this object's name.
 * Start unlocks stages from that world's saved progress key: each reached stage gets its own
 * texture and every other stage gets LookTexture. Update treats a held mouse button over any stage
 * not showing LookTexture as a pick. A pick shows an ad, saves the level number to LevelSelected,
 * dims the button and queues LoadLevel. LoadLevel hides the grid, swaps the Disable and Enable
 * objects and picks the next scene from ShowThePanels.showPanels.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class StagesEnables1 : MonoBehaviour 
{
/// <summary>
/// Stage buttons in order. Update reads indices 0 to 14, so this needs at least 15 entries, and
/// Start needs StageTexture to be at least as long as this array.
/// </summary>
public Transform[] StagesObjects;
/// <summary>
/// Marks a locked stage. Update skips any button whose texture is this one.
/// </summary>
public Texture LookTexture;
public Texture[] StageTexture;

	string SceneName;

/// <summary>
/// Awake shows Disable and hides Enable, and LoadLevel swaps them just before the scene changes.
/// </summary>
public GameObject Enable,Disable;





	void Awake()
	{
		Enable.gameObject.SetActive(false);
		Disable.gameObject.SetActive(true);

	
		 print("wtf");
	}


	void Start()
	{

        print(gameObject.name);
		// Snow reads WhichLevel1 and Hill reads WhichLevel2. Any other object name leaves the
		// textures as they were set in the scene.
		if(gameObject.name=="Snow")
		{
			// A saved value of 0 or -1, or an unset key (which reads 0), unlocks only stage 0.
			if(PlayerPrefs.GetInt("WhichLevel1") == 0 || PlayerPrefs.GetInt("WhichLevel1") == -1)
			{
		
		PlayerPrefs.SetInt("Menu", 1);
		
		for(int i=0;i<StagesObjects.Length;i++)
		{
			if(i <= 0)
			{
				StagesObjects[i].GetComponent<GUITexture>().texture=StageTexture[i];
			}
			else
			{
				StagesObjects[i].GetComponent<GUITexture>().texture=LookTexture;		
			}
		}
	}else
		{
			PlayerPrefs.SetInt("Menu", 1);
			
			for(int i=0;i<StagesObjects.Length;i++)
			{
				// Stages up to the saved value are unlocked. For example, with WhichLevel1 = 3,
				// indices 0 to 3 show their own textures and index 4 onward shows LookTexture.
				if(i <=  PlayerPrefs.GetInt("WhichLevel1"))
				{
					StagesObjects[i].GetComponent<GUITexture>().texture=StageTexture[i];
				}
				else
				{
					StagesObjects[i].GetComponent<GUITexture>().texture=LookTexture;		
				}
			}
		
		
		
	
	   }
		}
		else if(gameObject.name=="Hill")
		{
			if(PlayerPrefs.GetInt("WhichLevel2") == 0 || PlayerPrefs.GetInt("WhichLevel2") == -1)
			{
				
				PlayerPrefs.SetInt("Menu", 1);
				
				for(int i=0;i<StagesObjects.Length;i++)
				{
					if(i <= 0)
					{
						StagesObjects[i].GetComponent<GUITexture>().texture=StageTexture[i];
					}
					else
					{
						StagesObjects[i].GetComponent<GUITexture>().texture=LookTexture;		
					}
				}
			}else
			{
				PlayerPrefs.SetInt("Menu", 1);
				
				for(int i=0;i<StagesObjects.Length;i++)
				{
					// Same rule for the Hill world, keyed on WhichLevel2.
					if(i <=  PlayerPrefs.GetInt("WhichLevel2"))
					{
						StagesObjects[i].GetComponent<GUITexture>().texture=StageTexture[i];
					}
					else
					{
						StagesObjects[i].GetComponent<GUITexture>().texture=LookTexture;		
					}
				}
				
				
				
				
			}
		}
	}




void Update()
{
		gameObject.SetActive(true);
		// GetMouseButton is true on every frame the button is held, not only on the press frame.
		if(Input.GetMouseButton(0) && 
		   StagesObjects[0].GetComponent<GUITexture>().HitTest(Input.mousePosition) &&
		   StagesObjects[0].GetComponent<GUITexture>().texture!=LookTexture)
		{




			ShowStartApp_ADD();

			// Stages 0 to 5 map to levels 1 to 6 when the Snow preference is 1 and to levels 7 to
			// 12 otherwise. For example, index 2 gives 3 or 9.
			if(PlayerPrefs.GetInt("Snow")==1)
			{
				PlayerPrefs.SetInt("LevelSelected",1);
			}
            else
            {
                PlayerPrefs.SetInt("LevelSelected", 7);
            }
        print("LevelSelected: ---" + PlayerPrefs.GetInt("LevelSelected"));

			// Invoke with zero delay runs LoadLevel after this Update rather than inside it.
			Invoke("LoadLevel",0);
			ChangeOpacity(StagesObjects[0]);
			
			
			
		}
	


		if(Input.GetMouseButton(0) && 
		   StagesObjects[1].GetComponent<GUITexture>().HitTest(Input.mousePosition) &&
		   StagesObjects[1].GetComponent<GUITexture>().texture!=LookTexture)
		{

			ShowStartApp_ADD();
				
            if(PlayerPrefs.GetInt("Snow")==1)
			  {
				PlayerPrefs.SetInt("LevelSelected",2);
			  }
			else
			{
				PlayerPrefs.SetInt("LevelSelected",8);
			}
	
			
			Invoke("LoadLevel",0);

			
			ChangeOpacity(StagesObjects[1]);
			
			
			
		}


		if(Input.GetMouseButton(0) && 
		   StagesObjects[2].GetComponent<GUITexture>().HitTest(Input.mousePosition) &&
		   StagesObjects[2].GetComponent<GUITexture>().texture!=LookTexture)
		{
			ShowStartApp_ADD();
				
			if(PlayerPrefs.GetInt("Snow")==1)
			{
				PlayerPrefs.SetInt("LevelSelected",3);
			}
			else
			{
				PlayerPrefs.SetInt("LevelSelected",9);
			}
			Invoke("LoadLevel",0);

			
			ChangeOpacity(StagesObjects[2]);
			
			
			
		}


		if(Input.GetMouseButton(0) && 
		   StagesObjects[3].GetComponent<GUITexture>().HitTest(Input.mousePosition) &&
		   StagesObjects[3].GetComponent<GUITexture>().texture!=LookTexture)
		{

			ShowStartApp_ADD();
				
			if(PlayerPrefs.GetInt("Snow")==1)
			{
				PlayerPrefs.SetInt("LevelSelected",4);
			}
			else
			{
				PlayerPrefs.SetInt("LevelSelected",10);
			}
			Invoke("LoadLevel",0);

			
			ChangeOpacity(StagesObjects[3]);
			
		}

		

		if(Input.GetMouseButton(0) && 
		   StagesObjects[4].GetComponent<GUITexture>().HitTest(Input.mousePosition) &&
		   StagesObjects[4].GetComponent<GUITexture>().texture!=LookTexture)
		{

			ShowStartApp_ADD();

			if(PlayerPrefs.GetInt("Snow")==1)
			{
				PlayerPrefs.SetInt("LevelSelected",5);
			}
			else
			{
				PlayerPrefs.SetInt("LevelSelected",11);
			}
			Invoke("LoadLevel",0);

			
			ChangeOpacity(StagesObjects[4]);
			
		}
		

		if(Input.GetMouseButton(0) && 
		   StagesObjects[5].GetComponent<GUITexture>().HitTest(Input.mousePosition) &&
		   StagesObjects[5].GetComponent<GUITexture>().texture!=LookTexture)
		{
			ShowStartApp_ADD();

			if(PlayerPrefs.GetInt("Snow")==1)
			{
				PlayerPrefs.SetInt("LevelSelected",6);
			}
			else
			{
				PlayerPrefs.SetInt("LevelSelected",12);
			}
			Invoke("LoadLevel",0);

			
			ChangeOpacity(StagesObjects[5]);
			
		}

		// From index 6 on, the level number is the index plus one whatever the Snow preference is:
		// index 6 gives 7 and index 14 gives 15.
		if(Input.GetMouseButton(0) && 
		   StagesObjects[6].GetComponent<GUITexture>().HitTest(Input.mousePosition) &&
		   StagesObjects[6].GetComponent<GUITexture>().texture!=LookTexture)
		{
			ShowStartApp_ADD();

			PlayerPrefs.SetInt("LevelSelected",7);
			Invoke("LoadLevel",0);


			ChangeOpacity(StagesObjects[6]);
			
		}

		if(Input.GetMouseButton(0) && 
		   StagesObjects[7].GetComponent<GUITexture>().HitTest(Input.mousePosition) &&
		   StagesObjects[7].GetComponent<GUITexture>().texture!=LookTexture)
		{
			ShowStartApp_ADD();

			PlayerPrefs.SetInt("LevelSelected",8);
			Invoke("LoadLevel",0);
			
			
			ChangeOpacity(StagesObjects[7]);
			
		}

		if(Input.GetMouseButton(0) && 
		   StagesObjects[8].GetComponent<GUITexture>().HitTest(Input.mousePosition) &&
		   StagesObjects[8].GetComponent<GUITexture>().texture!=LookTexture)
		{
			ShowStartApp_ADD();

			PlayerPrefs.SetInt("LevelSelected",9);
			Invoke("LoadLevel",0);
			
			
			ChangeOpacity(StagesObjects[8]);
			
		}

		if(Input.GetMouseButton(0) && 
		   StagesObjects[9].GetComponent<GUITexture>().HitTest(Input.mousePosition) &&
		   StagesObjects[9].GetComponent<GUITexture>().texture!=LookTexture)
		{
			ShowStartApp_ADD();

			PlayerPrefs.SetInt("LevelSelected",10);
			Invoke("LoadLevel",0);


			ChangeOpacity(StagesObjects[9]);
			
		}


		if(Input.GetMouseButton(0) && 
		   StagesObjects[10].GetComponent<GUITexture>().HitTest(Input.mousePosition) &&
		   StagesObjects[10].GetComponent<GUITexture>().texture!=LookTexture)
		{
			ShowStartApp_ADD();

			PlayerPrefs.SetInt("LevelSelected",11);
			Invoke("LoadLevel",0);
			
			
			ChangeOpacity(StagesObjects[10]);
			
		}


		if(Input.GetMouseButton(0) && 
		   StagesObjects[11].GetComponent<GUITexture>().HitTest(Input.mousePosition) &&
		   StagesObjects[11].GetComponent<GUITexture>().texture!=LookTexture)
		{
			ShowStartApp_ADD();

			PlayerPrefs.SetInt("LevelSelected",12);
			Invoke("LoadLevel",0);
			
			
			ChangeOpacity(StagesObjects[11]);
			
		}


		if(Input.GetMouseButton(0) && 
		   StagesObjects[12].GetComponent<GUITexture>().HitTest(Input.mousePosition) &&
		   StagesObjects[12].GetComponent<GUITexture>().texture!=LookTexture)
		{
			ShowStartApp_ADD();

			PlayerPrefs.SetInt("LevelSelected",13);
			Invoke("LoadLevel",0);


			ChangeOpacity(StagesObjects[12]);
			
		}


		if(Input.GetMouseButton(0) && 
		   StagesObjects[13].GetComponent<GUITexture>().HitTest(Input.mousePosition) &&
		   StagesObjects[13].GetComponent<GUITexture>().texture!=LookTexture)
		{
			ShowStartApp_ADD();

			PlayerPrefs.SetInt("LevelSelected",14);
			Invoke("LoadLevel",0);
			
			
			ChangeOpacity(StagesObjects[13]);
			
		}


		if(Input.GetMouseButton(0) && 
		   StagesObjects[14].GetComponent<GUITexture>().HitTest(Input.mousePosition) &&
		   StagesObjects[14].GetComponent<GUITexture>().texture!=LookTexture)
		{
			ShowStartApp_ADD();

			PlayerPrefs.SetInt("LevelSelected",15);
			Invoke("LoadLevel",0);
			
			
			ChangeOpacity(StagesObjects[14]);
			
		}

	


	}

	/// <summary>
	/// Shows a StartApp ad and then calls loadAd, so an ad is shown on every stage pick.
	/// </summary>
	void ShowStartApp_ADD()
	{
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();
	}

	
	/// <summary>
	/// Hides every stage button and swaps Disable for Enable. It then loads CarSelection when
	/// ShowThePanels.showPanels is true and Chingchi otherwise.
	/// </summary>
	void LoadLevel() 
	{


		for(int i=0;i< StagesObjects.Length;i++)
		{
			StagesObjects[i].gameObject.SetActive(false);
		}
		

		Disable.gameObject.SetActive(false);
		Enable.gameObject.SetActive(true);

		if(ShowThePanels.showPanels)
		{
			Application.LoadLevel("CarSelection");
		}
		else
		{
			Application.LoadLevel("Chingchi");
		}
	}
	void LoadLevelNow() 
	{
	}
	
	/// <summary>
	/// Sets the picked stage's alpha to 0.4 and keeps its RGB.
	/// </summary>
	void ChangeOpacity(Transform Obj)
	{
		Color TempColor;
		#region Set Alfa
		TempColor=   Obj.GetComponent<GUITexture>().color;
		TempColor.a=0.4f;
		Obj.GetComponent<GUITexture>().color=TempColor;
		#endregion
	
	}
}
