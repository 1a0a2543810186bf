/*
 * Sets the mission text for GameConstants.activeLevel and animates the dialog with iTween. Start
 * fills dialogText, then MoveToCenter eases the object to target over 3 s. Its oncomplete calls
 * BackTo, which eases the object to backTarget, and BackTo's oncomplete calls showUI to turn the
 * main canvas back on. The chain relies on iTween sending these oncomplete names as messages to
 * this GameObject, so renaming BackTo or showUI silently breaks it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogScript : MonoBehaviour {

    public GameObject target;       //center point,with a gameobject for better precise 
    public GameObject backTarget;
    public Text dialogText;
    public GamePlayManager gpm;

    // Use this for initialization
    void Start () {

        // Levels 1 to 15 each get a text. Any other value falls to default, leaving whatever text
        // the Text component already holds.
        switch (GameConstants.activeLevel)
        {
            case 1:
                dialogText.text = "Drive Car to Pick Agent and drop Him to Hospital.";
                break;
            case 2:
                dialogText.text = "Drive Car to Hospital pick Agent and drop Him to Beach.";
                break;

            case 3:
                dialogText.text = " Drive Car to Agent, then take Him to Crime Scene.";
                break;
            case 4:
                dialogText.text = "Drive Car to Agent pick Him Up then drop Him to Shopping Mall.";
                break;
            case 5:
                dialogText.text = "Drive Car to Mall and pick Agent and then drop Him to Restaurant.";
                break;
            case 6:
                dialogText.text = "Drive Car to Crime Scene to pick Agent and then drop Him to Hospital.";
                break;
            case 7:
                dialogText.text = "Pick Agent from Hospital, drop him to Hotel, then Pick 2nd agent from Mall & drop Him to Restaurant";
                break;
            case 8:
                dialogText.text = "Drive Car Pick Agent from Hotel and Drop Him to Restaurant";
                break;
            case 9:
                dialogText.text = "Pick Agent from Crime Scene, drop him to Hospital, then Pick 2nd agent from Crime Scene & drop Him to Laboratory";
                break;
            // Levels 10 and 14 show identical text, as do levels 9 and 15.
            case 10:
                dialogText.text = "Pick Agent from Restaurant, drop him to Hotel, then Pick 2nd agent from Mall & drop Him to Crime Scene";
                break;
            case 11:
                dialogText.text = "Pick Agent from Head Quarters and drop him to Hotel Crime Scene";
                break;
            case 12:
                dialogText.text = "Fly HeliCopter to Crime Scene to pick Agent and then drop Him to Hospital.";
                break;
            case 13:
                dialogText.text = "Fly HeliCopter to Mall Roof and pick Police Chief and then drop Him to Restaurant.";
                break;
            case 14:
                dialogText.text = "Pick Agent from Restaurant, drop him to Hotel, then Pick 2nd agent from Mall & drop Him to Crime Scene";
                break;
            case 15:
                dialogText.text = "Pick Agent from Crime Scene, drop him to Hospital, then Pick 2nd agent from Crime Scene & drop Him to Laboratory";
                break;


            default:
                break;

        }
        MoveToCenter();
    }
    

    public void BackTo()
    {
        // Elastic easing overshoots and springs back, so the dialog bounces at each end. showUI
        // therefore fires only after this second 3 s move, about 6 s after Start.
        iTween.MoveTo(gameObject, iTween.Hash("position", backTarget.transform.position, "easetype", "elastic", "oncomplete", "showUI", "time", 3f));
    }

    public void MoveToCenter()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", target.transform.position, "easetype", "elastic", "oncomplete", "BackTo", "time", 3f));
    }

    public void showUI()
    {
        // This only turns the canvas on. Hiding it happens elsewhere, for example in
        // DestinationPoint.startStretcherScene.
        gpm.mainCanvas.SetActive(true);
    }
}
