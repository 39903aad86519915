/*
 * Records which one of five rides the player picked as five PlayerPrefs flags, then loads the City
 * scene.
 */
using UnityEngine;


public class CosterSelection : MonoBehaviour
{
    /// <summary>
    /// Each picker writes all five flags, one as 1 and the rest as 0, so after any call exactly one
    /// flag is set, whatever was chosen before.
    /// </summary>
    public void DisneyCar()
    {
        PlayerPrefs.SetInt("DisneyCar",1);
        PlayerPrefs.SetInt("FighterJet", 0);
        PlayerPrefs.SetInt("Lion", 0);
        PlayerPrefs.SetInt("Horse", 0);
        PlayerPrefs.SetInt("Dear", 0);
        LoadLevel();
    }

    public void FighterJet()
    {
        PlayerPrefs.SetInt("DisneyCar", 0);
        PlayerPrefs.SetInt("FighterJet", 1);
        PlayerPrefs.SetInt("Lion", 0);
        PlayerPrefs.SetInt("Horse", 0);
        PlayerPrefs.SetInt("Dear", 0);
        LoadLevel();
    }

    public void Lion()
    {
        PlayerPrefs.SetInt("DisneyCar", 0);
        PlayerPrefs.SetInt("FighterJet", 0);
        PlayerPrefs.SetInt("Lion", 1);
        PlayerPrefs.SetInt("Horse", 0);
        PlayerPrefs.SetInt("Dear", 0);
        LoadLevel();
    }

    public void Horse()
    {
        PlayerPrefs.SetInt("DisneyCar", 0);
        PlayerPrefs.SetInt("FighterJet", 0);
        PlayerPrefs.SetInt("Lion", 0);
        PlayerPrefs.SetInt("Horse", 1);
        PlayerPrefs.SetInt("Dear", 0);
        LoadLevel();
    }

    public void Dear()
    {
        PlayerPrefs.SetInt("DisneyCar", 0);
        PlayerPrefs.SetInt("FighterJet", 0);
        PlayerPrefs.SetInt("Lion", 0);
        PlayerPrefs.SetInt("Horse", 0);
        PlayerPrefs.SetInt("Dear", 1);
        LoadLevel();
    }

    /// <summary>
    /// Every picker saves its flags before calling this, so the scene loaded here can read the
    /// choice.
    /// </summary>
    void LoadLevel()
    {
        Application.LoadLevel("City");
    
    }

}
