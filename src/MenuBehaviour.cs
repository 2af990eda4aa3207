/*
 * Keeps the game on the start menu until L1 and R1 are held together for countDown seconds. Awake
 * disables both player controllers, both Shoot components and the mom's AI. Each physics step then
 * updates the bumper sprites, and while both bumpers are held, counter runs down on screen. At
 * zero the menus swap, GameManager.StartGame re-enables those components, and loaded ends the
 * checks.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuBehaviour : MonoBehaviour
{
    public int countDown;
    public Image leftBumper;
    public Image rightBumper;
    public GameObject subMenu;
    public GameObject inGameMenu;
    public Text countDownText;
    public Sprite leftBumberPressedImage;
    public Sprite rightBumberPressedImage;
    public Sprite leftBumberUnPressedImage;
    public Sprite rightBumberUnPressedImage;
    public Text player1Score;
    public Text player2Score;
    public Image flipFlopRed;
    public Image flipFlopYellow;


    /// <summary>
    /// Once this is true, every branch in FixedUpdate is skipped, so the countdown runs only once
    /// per scene load.
    /// </summary>
    private bool loaded = false;
    private float counter;
    private string startText;

    private void Awake()
    {
        Debug.Log(Time.timeScale);
        leftBumper.sprite = leftBumberUnPressedImage;
        rightBumper.sprite = rightBumberUnPressedImage;
        counter = countDown;
        this.gameObject.GetComponent<GameManager>().player1.GetComponent<Player1>().enabled = false;
        this.gameObject.GetComponent<GameManager>().player2.GetComponent<Player2>().enabled = false;
        this.gameObject.GetComponent<GameManager>().mom.GetComponent<AI>().enabled = false;
        this.gameObject.GetComponent<GameManager>().player1.GetComponent<Shoot>().enabled = false;
        this.gameObject.GetComponent<GameManager>().player2.GetComponent<Shoot>().enabled = false;
        // The text shown at load is kept so it can be restored whenever the countdown is
        // cancelled.
        startText = countDownText.text;
    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed step, so counter still drops in
    /// seconds.
    /// </summary>
    void FixedUpdate()
    {
        bool leftBumberIsPressed = Input.GetButton("L1");
        bool rightBumberIsPressed = Input.GetButton("R1");

        // Holding one bumper, or neither (the last branch), resets counter to its full value and
        // restores the start text.
        if (leftBumberIsPressed && !rightBumberIsPressed && !loaded)
        {
            counter = countDown;
            countDownText.GetComponentInChildren<Text>().text = startText;
            leftBumper.sprite = leftBumberPressedImage;
            rightBumper.sprite = rightBumberUnPressedImage;
        }
        else if (!leftBumberIsPressed && rightBumberIsPressed && !loaded)
        {
            counter = countDown;
            countDownText.GetComponentInChildren<Text>().text = startText;
            rightBumper.sprite = rightBumberPressedImage;
            leftBumper.sprite = leftBumberUnPressedImage;
        }
        else if (leftBumberIsPressed && rightBumberIsPressed && !loaded)
        {
            leftBumper.sprite = leftBumberPressedImage;
            rightBumper.sprite = rightBumberPressedImage;
            // Shows the remaining whole seconds rounded up: with counter at 2.4 it shows 3, and at
            // 0.1 it shows 1.
            countDownText.GetComponentInChildren<Text>().text = ((int)counter + 1).ToString();
            counter -= Time.deltaTime;
            if (counter <= 0 )
            {
                leftBumper.enabled = false;
                rightBumper.enabled = false;
                subMenu.gameObject.SetActive(false);
                inGameMenu.gameObject.SetActive(true);
                this.gameObject.GetComponent<GameManager>().StartGame();
                loaded = true;
                
            }
        }
        else if (!loaded)
        {
            counter = countDown;
            leftBumper.sprite = leftBumberUnPressedImage;
            rightBumper.sprite = rightBumberUnPressedImage;
            countDownText.GetComponentInChildren<Text>().text = startText;
        }
    }
}
