/*
 * Runs one screen of a timing game. A sprite on ObjectItself grows, shrinks or spins every frame,
 * a gray copy on ObjectMark shows the target size or angle, and a call to OnClickAction freezes
 * the sprite and grades how close it is. Start reads sound and mode settings from PlayerPrefs,
 * gives the mark a random square size and calls SameSizer. Update then moves the sprite, may vary
 * its speed, counts down before clicks are accepted, and loads the "GameStart" scene once a result
 * has shown long enough. In normal mode one click ends the level and may raise the saved level
 * counters; in challenge mode each passing click adds score and builds a new random round, and
 * only a failing click ends the run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Reference object whose RectTransform width, height and z angle are the targets OnClickAction
    /// grades against; it takes ObjectItself's sprite and is tinted gray in Start.
    /// </summary>
    public GameObject ObjectMark;
    /// <summary>
    /// Object that Update resizes and rotates every frame; OnClickAction reads its rect and
    /// localEulerAngles.z at the moment of the click.
    /// </summary>
    public GameObject ObjectItself;
    /// <summary>
    /// Its Image color is reset in Start and then set to green, yellow or red to show the
    /// Excellent, Done or Failed result.
    /// </summary>
    public GameObject Background;
    /// <summary>
    /// Sprite pool for challenge rounds, indexed by RandomShapeArrayNumber. Once Score reaches 10,
    /// index 0 is always given a size round; indices 1 to 89 each map to a SymetryType in the table
    /// at the end of OnClickAction.
    /// </summary>
    public Sprite[] Shapes;

    /// <summary>
    /// Picks which angles count as a hit on rotation levels. 0 accepts only angles near 0/360
    /// degrees, 1 also accepts angles near 180, and 2 also accepts angles near 90 and 270.
    /// </summary>
    public int SymetryType;
    /// <summary>
    /// When true, clicks are graded on width and height against the mark; when false, on the z
    /// angle through SymetryType. Challenge rounds rewrite it from RotationWay.
    /// </summary>
    public bool LevelTypeGrowOrRot; // If it is true, no rotation
    
    /// <summary>
    /// Read only by SameSizer. When true the object takes the mark's size and GrowingWay is set to
    /// 0, which leaves rotation as the motion for that round.
    /// </summary>
    public bool ItShouldBeSameSize;
    /// <summary>
    /// Result label. In challenge mode it is re-shown for each result and hidden one second after a
    /// passing result through LevelPassTextFalser.
    /// </summary>
    public Text LevelPassText;
    /// <summary>
    /// Seconds counted by StartTimer in Update before StartGame turns true and OnClickAction starts
    /// to accept clicks.
    /// </summary>
    public float WaitingTimeBeforeGameStart;
    float StartTimer;
    /// <summary>
    /// Both StartGame and Click must be true for OnClickAction to do anything. Every result that
    /// ends the level clears Click, so later clicks are ignored until the scene reloads.
    /// </summary>
    bool StartGame;
    bool Click;
    /// <summary>
    /// Size motion used in Update. 0 bounces between 2 and 230, 1 grows up to 230 and then jumps
    /// back to 2, and 2 shrinks down to 2 and then jumps to 230. Any other value gives no size
    /// motion.
    /// </summary>
    public int MovementType;
    /// <summary>
    /// Half-width of the "Done" window for width and height, in rect units. The "Excellent" window
    /// is fixed at plus or minus 2. In challenge mode each size "Done" lowers it by 1 while it is
    /// above 4.
    /// </summary>
    public float Tolerance;
    /// <summary>
    /// Same as Tolerance but for the z angle in degrees; the "Excellent" window is fixed at 2
    /// degrees.
    /// </summary>
    public float RotationTolerance;
    /// <summary>
    /// Added to or subtracted from width and height once per frame, not scaled by Time.deltaTime,
    /// so the speed per second follows the frame rate.
    /// </summary>
    public float GrowingVelocity;
    /// <summary>
    /// Degrees added to or subtracted from the z angle once per frame, also not scaled by frame
    /// time.
    /// </summary>
    public float RotationVelocity;
    /// <summary>
    /// Size direction. 1 grows and 2 shrinks; 0 stops the motion for MovementType 1 and 2. With
    /// MovementType 0, reaching a size limit sets it to 1 or 2 even from 0.
    /// </summary>
    public int GrowingWay;
    /// <summary>
    /// Rotation direction. 1 adds RotationVelocity each frame, 2 subtracts it, and any other value
    /// leaves the angle alone. In challenge setup, a value of 0 also marks the next round as a size
    /// round.
    /// </summary>
    public int RotationWay;
    /// <summary>
    /// Compared with the saved "CurrentLevel" value. Progress advances only when the two are equal
    /// and Level is not 100.
    /// </summary>
    public int Level;
    /// <summary>
    /// Seconds a result stays on screen before Update loads the "GameStart" scene.
    /// </summary>
    public float LevelPassTime;
    /// <summary>
    /// Seconds elapsed since LevelPassed became true, grown in Update until it reaches
    /// LevelPassTime.
    /// </summary>
    float LevelPassTimeChange;
    bool LevelPassed;
    /// <summary>
    /// Text object that holds the score. It is shown only in challenge mode.
    /// </summary>
    public GameObject ScoreBoard;
    /// <summary>
    /// Overwritten in Start from the "ChallengeMode" PlayerPrefs key, so any inspector value is
    /// replaced at load.
    /// </summary>
    public bool ChallengeMode;
    /// <summary>
    /// Challenge score. It starts at 0 on each scene load; Excellent adds 2 and Done adds 1.
    /// </summary>
    int Score;
    /// <summary>
    /// Index into Shapes for the current challenge round. It also picks SymetryType and, when 0,
    /// forces a size round.
    /// </summary>
    int RandomShapeArrayNumber;

    /// <summary>
    /// Seconds between speed changes while an unstable flag is set.
    /// </summary>
    public float UnstableVelocityChangeTime;
    /// <summary>
    /// Size of each speed change. Challenge setup rewrites it from GrowingVelocity once Score
    /// reaches 10.
    /// </summary>
    public float UnstableVelocityChangeValue;
    /// <summary>
    /// One timer shared by the growth and rotation instability blocks in Update.
    /// </summary>
    float UnstableVelocityTimer;
    public bool UnstableGrowingVelocity;
    public bool UnstableRotationVelocity;
    /// <summary>
    /// Speeds captured in Start. Normal-mode instability toggles between these values and these
    /// values plus or minus UnstableVelocityChangeValue.
    /// </summary>
    float OriginalGrowingVelocity, OriginalRotationVelocity;
    /// <summary>
    /// Normal-mode instability only: true makes the first change a decrease, false an increase.
    /// </summary>
    public bool DecreaseOrIncreaseVelocity;
    /// <summary>
    /// When set, each instability period also flips GrowingWay between 1 and 2 in normal mode.
    /// </summary>
    public bool ChangingGrowingWay;
    /// <summary>
    /// When set, each instability period also flips RotationWay between 1 and 2 in normal mode.
    /// </summary>
    public bool ChangingRotationWay;

    /// <summary>
    /// Both objects are located by name in Start and may be deactivated there by the sound setting.
    /// </summary>
    GameObject SoundManager;
    GameObject GameMusic;
    /// <summary>
    /// Clips played through SoundManager's AudioSource: index 0 for Excellent, 1 for Done and 2 for
    /// Failed, so at least three entries are needed.
    /// </summary>
    public AudioClip[] Sounds;

    /// <summary>
    /// Located in Start with FindObjectOfType. ShowInterstitial is called on every result that ends
    /// a level or run.
    /// </summary>
    private AdvertManager AdManage;

    // Start is called before the first frame update
    void Start()
    {
        // FindObjectOfType returns the first active instance or null; the result is used without a
        // check on every ending click.
        AdManage = FindObjectOfType<AdvertManager>();

        // The background is reset on each load because the results recolor it.
        Background.GetComponent<Image>().color = new Color32(255, 253, 210, 255);
        
        LevelPassText.fontSize = 90;

        // Clicks are allowed from now on, but OnClickAction still waits for StartGame, which only
        // the countdown in Update sets.
        Click = true;

        // GameObject.Find only returns active objects, so GameMusic and SoundManager must be
        // active in the scene when Start runs.
        GameMusic = GameObject.Find("GameMusic");
        GameMusic.SetActive(true);

        SoundManager = GameObject.Find("SoundManager");
        // A stored value of 1 silences both music and effects; any other value, including 0 for a
        // missing key, turns both on.
        if (PlayerPrefs.GetInt("SoundOnOff") == 1)
        {
            GameMusic.SetActive(false);
            SoundManager.SetActive(false);
        }
        else
        {
            GameMusic.SetActive(true);
            SoundManager.SetActive(true);
        }

        // A missing key reads as 0, which selects normal mode.
        if (PlayerPrefs.GetInt("ChallengeMode") == 0)
        {
            ChallengeMode = false;
        }
        else
        {
            ChallengeMode = true;
        }

        // Only challenge mode shows the score board, which starts at the 0 held in Score.
        if (ChallengeMode)
        {
            ScoreBoard.SetActive(true);
            ScoreBoard.GetComponent<Text>().text = Score.ToString();
        }
        else
        {
            ScoreBoard.SetActive(false);
        }

        // The configured speeds are saved before any instability changes them, because normal-mode
        // instability returns to these exact values.
        OriginalGrowingVelocity = GrowingVelocity;
        OriginalRotationVelocity = RotationVelocity;

        // Random.Range with ints excludes the upper bound, so the width is 50 to 200, and the
        // height copies it to keep the mark square.
        RandomWidthValue = Random.Range(50, 201);
        RandomHeightValue = RandomWidthValue;

        // The mark shows the same sprite as the object, tinted gray so the two can be told apart.
        ObjectMark.GetComponent<Image>().sprite = ObjectItself.GetComponent<Image>().sprite;
        ObjectMark.GetComponent<Image>().color = Color.gray;

        // The mark must be sized before SameSizer runs, because SameSizer copies the mark's rect
        // onto the object.
        ObjectMark.GetComponent<RectTransform>().sizeDelta = new Vector2(RandomWidthValue, RandomHeightValue);

        StartGame = false;
        // The result label starts empty until a click grades the level.
        LevelPassText.text = string.Empty;

        // For levels with ItShouldBeSameSize set, this makes the object match the mark and stops
        // its growth, leaving rotation as the task.
        SameSizer();
    }

    // Update is called once per frame
    void Update()
    {
        // Challenge mode uses a random walk for speeds; normal mode toggles between fixed values.
        if (ChallengeMode)
        {
            if (UnstableGrowingVelocity)
            {
                // The timer is shared with the rotation block below, so with both flags set it
                // advances twice per frame, and a change in one block resets the count for the
                // other.
                if (UnstableVelocityTimer > UnstableVelocityChangeTime)
                {
                    // Random walk with no bounds. With speed 4 and step 1 the next value is
                    // between 3 and 5, the one after that is measured from the new value, and so
                    // on, so the speed can drift below zero, which reverses the motion.
                    GrowingVelocity = Random.Range(GrowingVelocity - UnstableVelocityChangeValue, GrowingVelocity + UnstableVelocityChangeValue);
                    UnstableVelocityTimer = 0;
                }
                else
                {
                    UnstableVelocityTimer += Time.deltaTime;
                }
            }

            if (UnstableRotationVelocity)
            {
                if (UnstableVelocityTimer > UnstableVelocityChangeTime)
                {
                    RotationVelocity = Random.Range(RotationVelocity - UnstableVelocityChangeValue, RotationVelocity + UnstableVelocityChangeValue);
                    // Random.Range(1, 3) yields 1 or 2, so the spin direction is redrawn at each
                    // period along with the speed.
                    RotationWay = Random.Range(1, 3);
                    UnstableVelocityTimer = 0;
                }
                else
                {
                    UnstableVelocityTimer += Time.deltaTime;
                }
            }
        }
        else
        {
            // Normal mode cycles through at most two values. With original speed 4, step 1 and
            // DecreaseOrIncreaseVelocity true, the speed goes 4, 3, 4, 3 across periods; with it
            // false, 4, 5, 4, 5.
            if (UnstableGrowingVelocity)
            {
                if (UnstableVelocityTimer > UnstableVelocityChangeTime)
                {
                    // Exact float comparisons. If the speed holds none of the three expected
                    // values, it is left unchanged, but the direction flip and timer reset below
                    // still run.
                    if (GrowingVelocity == OriginalGrowingVelocity)
                    {
                        if (DecreaseOrIncreaseVelocity)
                        {
                            GrowingVelocity = OriginalGrowingVelocity - UnstableVelocityChangeValue;
                        }
                        else
                        {
                            GrowingVelocity = OriginalGrowingVelocity + UnstableVelocityChangeValue;
                        }
                    }
                    else if (GrowingVelocity == OriginalGrowingVelocity - UnstableVelocityChangeValue)
                    {
                        GrowingVelocity = OriginalGrowingVelocity;
                    }
                    else if (GrowingVelocity == OriginalGrowingVelocity + UnstableVelocityChangeValue)
                    {
                        GrowingVelocity = OriginalGrowingVelocity;
                    }

                    // Flipping is independent of the speed step, so a direction change happens
                    // every period even when the speed stays the same.
                    if (ChangingGrowingWay)
                    {
                        if (GrowingWay == 1)
                        {
                            GrowingWay = 2;
                        }
                        else if (GrowingWay == 2)
                        {
                            GrowingWay = 1;
                        }
                    }

                    // The timer restarts from 0 after each change, so changes come at least
                    // UnstableVelocityChangeTime seconds apart.
                    UnstableVelocityTimer = 0;
                }
                else
                {
                    UnstableVelocityTimer += Time.deltaTime;
                }
            }

            // Same three-state toggle as the growth block, applied to RotationVelocity around
            // OriginalRotationVelocity.
            if (UnstableRotationVelocity)
            {
                if (UnstableVelocityTimer > UnstableVelocityChangeTime)
                {
                    if (RotationVelocity == OriginalRotationVelocity)
                    {
                        if (DecreaseOrIncreaseVelocity)
                        {
                            RotationVelocity = OriginalRotationVelocity - UnstableVelocityChangeValue;
                        }
                        else
                        {
                            RotationVelocity = OriginalRotationVelocity + UnstableVelocityChangeValue;
                        }
                    }
                    else if (RotationVelocity == OriginalRotationVelocity - UnstableVelocityChangeValue)
                    {
                        RotationVelocity = OriginalRotationVelocity;
                    }
                    else if (RotationVelocity == OriginalRotationVelocity + UnstableVelocityChangeValue)
                    {
                        RotationVelocity = OriginalRotationVelocity;
                    }

                    // Swaps spin direction each period when enabled; a RotationWay of 0 is left as
                    // is, so a stopped object stays stopped.
                    if (ChangingRotationWay)
                    {
                        if (RotationWay == 1)
                        {
                            RotationWay = 2;
                        }
                        else if (RotationWay == 2)
                        {
                            RotationWay = 1;
                        }
                    }

                    // This resets the same shared timer the growth block uses.
                    UnstableVelocityTimer = 0;
                }
                else
                {
                    UnstableVelocityTimer += Time.deltaTime;
                }
            }
        }

        // Size motion runs before rotation each frame. Width and height move together, so the
        // object stays square when it starts square.
        switch (MovementType)
        {
            case 0:
            {
                    
                // Limits for the bouncing motion: at 230 or more it turns to shrink, and at 2 or
                // less it turns to grow. This runs even when GrowingWay is 0, so a stopped object
                // that sits at a limit starts moving again.
                if (ObjectItself.GetComponent<RectTransform>().rect.width >= 230 && ObjectItself.GetComponent<RectTransform>().rect.height >= 230)
                {
                    GrowingWay = 2;
                }
                else if (ObjectItself.GetComponent<RectTransform>().rect.width <= 2 && ObjectItself.GetComponent<RectTransform>().rect.height <= 2)
                {
                    GrowingWay = 1;
                }
               
                // The new size is the current rect size plus or minus the speed. The result can
                // pass a limit by up to one step before the check above reverses it.
                if (GrowingWay == 1)
                {
                    ObjectItself.GetComponent<RectTransform>().sizeDelta = new Vector2(ObjectItself.GetComponent<RectTransform>().rect.width + GrowingVelocity, ObjectItself.GetComponent<RectTransform>().rect.height + GrowingVelocity);
                }
                else if (GrowingWay == 2)
                {
                    ObjectItself.GetComponent<RectTransform>().sizeDelta = new Vector2(ObjectItself.GetComponent<RectTransform>().rect.width - GrowingVelocity, ObjectItself.GetComponent<RectTransform>().rect.height - GrowingVelocity);
                }

                break;
            }

            // Wrap-around growth. Any nonzero GrowingWay grows here, including 2.
            case 1:
            {
                if (GrowingWay != 0)
                {
                    // With speed 3, a width of 229 grows to 232; on the next frame 232 is over
                    // 230, so the size jumps to 2 and the climb starts again.
                    if (ObjectItself.GetComponent<RectTransform>().rect.width <= 230 && ObjectItself.GetComponent<RectTransform>().rect.height <= 230)
                    {
                        ObjectItself.GetComponent<RectTransform>().sizeDelta = new Vector2(ObjectItself.GetComponent<RectTransform>().rect.width + GrowingVelocity, ObjectItself.GetComponent<RectTransform>().rect.height + GrowingVelocity);
                    }
                    else
                    {
                        ObjectItself.GetComponent<RectTransform>().sizeDelta = new Vector2(2, 2);
                    }
                }

                break;
            }

            // Wrap-around shrink. Any nonzero GrowingWay shrinks here, including 1.
            case 2:
            {
                if (GrowingWay != 0)
                {
                    // With speed 3, a width of 4 shrinks to 1; on the next frame 1 is under 2, so
                    // the size jumps to 230.
                    if (ObjectItself.GetComponent<RectTransform>().rect.width >= 2 && ObjectItself.GetComponent<RectTransform>().rect.height >= 2)
                    {
                        ObjectItself.GetComponent<RectTransform>().sizeDelta = new Vector2(ObjectItself.GetComponent<RectTransform>().rect.width - GrowingVelocity, ObjectItself.GetComponent<RectTransform>().rect.height - GrowingVelocity);
                    }
                    else
                    {
                        ObjectItself.GetComponent<RectTransform>().sizeDelta = new Vector2(230, 230);
                    }
                }

                break;
            }
        }

        // localEulerAngles.z is read back in the range 0 to 360, so the grading below compares
        // angles in that range.
        if (RotationWay == 1)
        {
            ObjectItself.GetComponent<RectTransform>().localEulerAngles = new Vector3(ObjectItself.GetComponent<RectTransform>().localEulerAngles.x, ObjectItself.GetComponent<RectTransform>().localEulerAngles.y, ObjectItself.GetComponent<RectTransform>().localEulerAngles.z + RotationVelocity);
        }

        else if (RotationWay == 2)
        {
            ObjectItself.GetComponent<RectTransform>().localEulerAngles = new Vector3(ObjectItself.GetComponent<RectTransform>().localEulerAngles.x, ObjectItself.GetComponent<RectTransform>().localEulerAngles.y, ObjectItself.GetComponent<RectTransform>().localEulerAngles.z - RotationVelocity);
        }


        // Countdown before clicks count. Once StartTimer passes WaitingTimeBeforeGameStart,
        // StartGame stays true for the rest of the scene.
        if (StartTimer <= WaitingTimeBeforeGameStart)
        {
            StartTimer += Time.deltaTime;
        }
        else if (StartTimer > WaitingTimeBeforeGameStart)
        {
            if (!StartGame)
            {
                StartGame = true;
            }
        }

        // After a level-ending result, the result is held for LevelPassTime seconds before the
        // scene change.
        if (LevelPassed)
        {
            if (LevelPassTime > LevelPassTimeChange)
            {
                LevelPassTimeChange += Time.deltaTime;
            }
            else
            {
                // Loads the "GameStart" scene; this is the only exit from the level in this class.
                SceneManager.LoadScene("GameStart");
            }
        }
    }

    /// <summary>
    /// Copies the mark's current rect size onto the object and sets GrowingWay to 0 when
    /// ItShouldBeSameSize is true. It must run after the mark has been resized, and in challenge
    /// setup its GrowingWay of 0 is overwritten when the round turns out to be a size round.
    /// </summary>
    void SameSizer()
    {
        if (ItShouldBeSameSize)
        {
            ObjectItself.GetComponent<RectTransform>().sizeDelta = new Vector2(ObjectMark.GetComponent<RectTransform>().rect.width, ObjectMark.GetComponent<RectTransform>().rect.height);
            GrowingWay = 0;
        }
    }

    /// <summary>
    /// Called only through Invoke and CancelInvoke with its name as a string, so renaming it
    /// requires changing those strings too.
    /// </summary>
    void LevelPassTextFalser()
    {
        LevelPassText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Mark dimensions drawn in Start and for each challenge round; the height always copies the
    /// width.
    /// </summary>
    int RandomWidthValue;
    int RandomHeightValue;

    /// <summary>
    /// Grades the object at the moment of the click. In normal mode it ends the level with
    /// Excellent, Done or Failed. In challenge mode a pass scores and sets up the next round, and a
    /// fail ends the run. It does nothing before the countdown ends or after a level-ending result.
    /// </summary>
    public void OnClickAction()
    {
        // Both flags are needed: StartGame blocks clicks during the opening countdown, and Click
        // blocks repeat grading once the level has ended.
        if (Click && StartGame)
        {
            if (!ChallengeMode)
            {
                // Freezes the object before grading: GrowingWay and RotationWay of 0 stop all
                // motion unless the size sits at a MovementType 0 limit. If SymetryType is outside
                // 0 to 2 on a rotation level, no branch matches, so the object freezes with no
                // result and Click stays true.
                MovementType = 0;
                GrowingWay = 0;
                RotationWay = 0;

                // Size level: a tight 2-unit window gives Excellent, then the Tolerance window
                // gives Done, and anything else fails.
                if (LevelTypeGrowOrRot)
                {
                    // With a mark width of 120, widths from 118 to 122 pass this check; the height
                    // is then tested the same way.
                    if (ObjectItself.GetComponent<RectTransform>().rect.width >= ObjectMark.GetComponent<RectTransform>().rect.width - 2 && ObjectItself.GetComponent<RectTransform>().rect.width <= ObjectMark.GetComponent<RectTransform>().rect.width + 2)
                    {
                        if (ObjectItself.GetComponent<RectTransform>().rect.height >= ObjectMark.GetComponent<RectTransform>().rect.height - 2 && ObjectItself.GetComponent<RectTransform>().rect.height <= ObjectMark.GetComponent<RectTransform>().rect.height + 2)
                        {
                            // Excellent path: it plays Sounds[0], turns the background green,
                            // advances progress and ends the level.
                            LevelPassText.text = "Excellent";
                            SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[0]);
                            Background.GetComponent<Image>().color = Color.green;
                            // Progress moves only when this is the highest unlocked level. With
                            // CurrentLevel 7 and Level 7, CurrentLevel becomes 8; replaying level
                            // 3 leaves it at 7. Level 100 never advances it.
                            if ((PlayerPrefs.GetInt("CurrentLevel") == Level) && (Level != 100))
                            {
                                PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);

                            }
                            // LastLevelPlayed is only ever raised, up to CurrentLevel, so it
                            // follows the unlocked level without going back.
                            if (PlayerPrefs.GetInt("LastLevelPlayed") < PlayerPrefs.GetInt("CurrentLevel"))
                            {
                                PlayerPrefs.SetInt("LastLevelPlayed", PlayerPrefs.GetInt("CurrentLevel"));
                            }
                            // Music stops, LevelPassed starts the countdown to the scene change,
                            // and clearing Click blocks further grading.
                            GameMusic.SetActive(false);
                            LevelPassed = true;
                            Click = false;
                            // The counter is raised on every ending result, pass or fail, before
                            // the interstitial call.
                            PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                            AdManage.ShowInterstitial();
                        }
                        else
                        {
                            // The width was within 2 but the height was not, so both are now
                            // checked against the wider Tolerance window. With a mark of 120 and
                            // Tolerance 6, a height of 125 gives Done and 127 fails.
                            if (ObjectItself.GetComponent<RectTransform>().rect.width >= ObjectMark.GetComponent<RectTransform>().rect.width - Tolerance && ObjectItself.GetComponent<RectTransform>().rect.width <= ObjectMark.GetComponent<RectTransform>().rect.width + Tolerance)
                            {
                                if (ObjectItself.GetComponent<RectTransform>().rect.height >= ObjectMark.GetComponent<RectTransform>().rect.height - Tolerance && ObjectItself.GetComponent<RectTransform>().rect.height <= ObjectMark.GetComponent<RectTransform>().rect.height + Tolerance)
                                {
                                    // Done path: it plays Sounds[1] and turns the background
                                    // yellow, with the same progress update as Excellent.
                                    LevelPassText.text = "Done";
                                    SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[1]);
                                    Background.GetComponent<Image>().color = Color.yellow;
                                    if ((PlayerPrefs.GetInt("CurrentLevel") == Level) && (Level != 100))
                                    {
                                        PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);

                                    }
                                    if (PlayerPrefs.GetInt("LastLevelPlayed") < PlayerPrefs.GetInt("CurrentLevel"))
                                    {
                                        PlayerPrefs.SetInt("LastLevelPlayed", PlayerPrefs.GetInt("CurrentLevel"));
                                    }
                                    GameMusic.SetActive(false);
                                    LevelPassed = true;
                                    Click = false;
                                    PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                                    AdManage.ShowInterstitial();
                                }
                                else
                                {
                                    // Failure ends the level with Sounds[2] and a red background,
                                    // and saved progress is not touched.
                                    LevelPassText.text = "Failed!";
                                    GameMusic.SetActive(false);
                                    LevelPassed = true;
                                    Click = false;
                                    SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[2]);
                                    Background.GetComponent<Image>().color = Color.red;
                                    PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                                    AdManage.ShowInterstitial();
                                }
                            }
                            else
                            {
                                LevelPassText.text = "Failed!";
                                GameMusic.SetActive(false);
                                LevelPassed = true;
                                Click = false;
                                SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[2]);
                                Background.GetComponent<Image>().color = Color.red;
                                PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                                AdManage.ShowInterstitial();
                            }
                        }


                    }
                    else
                    {
                        // The width is outside the 2-unit window, so Excellent is impossible and
                        // only the Tolerance window is checked.
                        if (ObjectItself.GetComponent<RectTransform>().rect.width >= ObjectMark.GetComponent<RectTransform>().rect.width - Tolerance && ObjectItself.GetComponent<RectTransform>().rect.width <= ObjectMark.GetComponent<RectTransform>().rect.width + Tolerance)
                        {
                            if (ObjectItself.GetComponent<RectTransform>().rect.height >= ObjectMark.GetComponent<RectTransform>().rect.height - Tolerance && ObjectItself.GetComponent<RectTransform>().rect.height <= ObjectMark.GetComponent<RectTransform>().rect.height + Tolerance)
                            {
                                LevelPassText.text = "Done";
                                SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[1]);
                                Background.GetComponent<Image>().color = Color.yellow;
                                if ((PlayerPrefs.GetInt("CurrentLevel") == Level) && (Level != 100))
                                {
                                    PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);

                                }
                                if (PlayerPrefs.GetInt("LastLevelPlayed") < PlayerPrefs.GetInt("CurrentLevel"))
                                {
                                    PlayerPrefs.SetInt("LastLevelPlayed", PlayerPrefs.GetInt("CurrentLevel"));
                                }
                                GameMusic.SetActive(false);
                                LevelPassed = true;
                                Click = false;
                                PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                                AdManage.ShowInterstitial();
                            }
                            else
                            {
                                LevelPassText.text = "Failed!";
                                GameMusic.SetActive(false);
                                LevelPassed = true;
                                Click = false;
                                SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[2]);
                                Background.GetComponent<Image>().color = Color.red;
                                PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                                AdManage.ShowInterstitial();
                            }
                        }
                        else
                        {
                            LevelPassText.text = "Failed!";
                            GameMusic.SetActive(false);
                            LevelPassed = true;
                            Click = false;
                            SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[2]);
                            Background.GetComponent<Image>().color = Color.red;
                            PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                            AdManage.ShowInterstitial();
                        }
                    }
                }
                else if (SymetryType == 0)
                {
                    // The angle is in the range 0 to 360, so "near 0" is tested at both ends: -1
                    // degree reads as 359 and passes the 358 bound.
                    if (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 2 || ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 360 - 2)
                    {
                        LevelPassText.text = "Excellent";
                        SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[0]);
                        Background.GetComponent<Image>().color = Color.green;
                        if ((PlayerPrefs.GetInt("CurrentLevel") == Level) && (Level != 100))
                        {
                            PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);

                        }
                        if (PlayerPrefs.GetInt("LastLevelPlayed") < PlayerPrefs.GetInt("CurrentLevel"))
                        {
                            PlayerPrefs.SetInt("LastLevelPlayed", PlayerPrefs.GetInt("CurrentLevel"));
                        }
                        GameMusic.SetActive(false);
                        LevelPassed = true;
                        Click = false;
                        PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                        AdManage.ShowInterstitial();
                    }
                    else
                    {
                        // Wider "Done" window with the same wrap: with RotationTolerance 10,
                        // angles up to 10 or from 350 pass.
                        if (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= RotationTolerance || ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 360 - RotationTolerance)
                        {
                            LevelPassText.text = "Done";
                            SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[1]);
                            Background.GetComponent<Image>().color = Color.yellow;
                            if ((PlayerPrefs.GetInt("CurrentLevel") == Level) && (Level != 100))
                            {
                                PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);

                            }
                            if (PlayerPrefs.GetInt("LastLevelPlayed") < PlayerPrefs.GetInt("CurrentLevel"))
                            {
                                PlayerPrefs.SetInt("LastLevelPlayed", PlayerPrefs.GetInt("CurrentLevel"));
                            }
                            GameMusic.SetActive(false);
                            LevelPassed = true;
                            Click = false;
                            PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                            AdManage.ShowInterstitial();
                        }
                        else
                        {
                            LevelPassText.text = "Failed!";
                            GameMusic.SetActive(false);
                            LevelPassed = true;
                            Click = false;
                            SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[2]);
                            Background.GetComponent<Image>().color = Color.red;
                            PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                            AdManage.ShowInterstitial();
                        }
                    }
                }
                else if (SymetryType == 1)
                {
                    // Type 1 also accepts a window around 180 degrees, so 179 gives Excellent.
                    if (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 2 || ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 360 - 2 || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 180 + 2 && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 180 - 2))
                    {
                        LevelPassText.text = "Excellent";
                        SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[0]);
                        Background.GetComponent<Image>().color = Color.green;
                        if ((PlayerPrefs.GetInt("CurrentLevel") == Level) && (Level != 100))
                        {
                            PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);

                        }
                        if (PlayerPrefs.GetInt("LastLevelPlayed") < PlayerPrefs.GetInt("CurrentLevel"))
                        {
                            PlayerPrefs.SetInt("LastLevelPlayed", PlayerPrefs.GetInt("CurrentLevel"));
                        }
                        GameMusic.SetActive(false);
                        LevelPassed = true;
                        Click = false;
                        PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                        AdManage.ShowInterstitial();
                    }
                    else
                    {
                        // Same three windows as above with RotationTolerance; for example, with
                        // 10, any angle from 170 to 190 counts as Done.
                        if (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= RotationTolerance || ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 360 - RotationTolerance || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 180 + RotationTolerance && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 180 - RotationTolerance))
                        {
                            LevelPassText.text = "Done";
                            SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[1]);
                            Background.GetComponent<Image>().color = Color.yellow;
                            if ((PlayerPrefs.GetInt("CurrentLevel") == Level) && (Level != 100))
                            {
                                PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);

                            }
                            if (PlayerPrefs.GetInt("LastLevelPlayed") < PlayerPrefs.GetInt("CurrentLevel"))
                            {
                                PlayerPrefs.SetInt("LastLevelPlayed", PlayerPrefs.GetInt("CurrentLevel"));
                            }
                            GameMusic.SetActive(false);
                            LevelPassed = true;
                            Click = false;
                            PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                            AdManage.ShowInterstitial();
                        }
                        else
                        {
                            LevelPassText.text = "Failed!";
                            GameMusic.SetActive(false);
                            LevelPassed = true;
                            Click = false;
                            SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[2]);
                            Background.GetComponent<Image>().color = Color.red;
                            PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                            AdManage.ShowInterstitial();
                        }
                    }
                }
                else if (SymetryType == 2)
                {
                    // Type 2 accepts windows around 0, 90, 180 and 270 degrees.
                    if (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 2 || ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 360 - 2 || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 90 + 2 && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 90 - 2) || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 270 + 2 && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 270 - 2) || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 180 + 2 && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 180 - 2))
                    {
                        LevelPassText.text = "Excellent";
                        SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[0]);
                        Background.GetComponent<Image>().color = Color.green;
                        if ((PlayerPrefs.GetInt("CurrentLevel") == Level) && (Level != 100))
                        {
                            PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);

                        }
                        if (PlayerPrefs.GetInt("LastLevelPlayed") < PlayerPrefs.GetInt("CurrentLevel"))
                        {
                            PlayerPrefs.SetInt("LastLevelPlayed", PlayerPrefs.GetInt("CurrentLevel"));
                        }
                        GameMusic.SetActive(false);
                        LevelPassed = true;
                        Click = false;
                        PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                        AdManage.ShowInterstitial();
                    }
                    else
                    {
                        // With RotationTolerance 10, an angle of 95 passes through the 80 to 100
                        // window.
                        if (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= RotationTolerance || ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 360 - RotationTolerance || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 90 + RotationTolerance && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 90 - RotationTolerance) || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 270 + RotationTolerance && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 270 - RotationTolerance) || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 180 + RotationTolerance && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 180 - RotationTolerance))
                        {
                            LevelPassText.text = "Done";
                            SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[1]);
                            Background.GetComponent<Image>().color = Color.yellow;
                            if ((PlayerPrefs.GetInt("CurrentLevel") == Level) && (Level != 100))
                            {
                                PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);

                            }
                            if (PlayerPrefs.GetInt("LastLevelPlayed") < PlayerPrefs.GetInt("CurrentLevel"))
                            {
                                PlayerPrefs.SetInt("LastLevelPlayed", PlayerPrefs.GetInt("CurrentLevel"));
                            }
                            GameMusic.SetActive(false);
                            LevelPassed = true;
                            Click = false;
                            PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                            AdManage.ShowInterstitial();
                        }
                        else
                        {
                            LevelPassText.text = "Failed!";
                            GameMusic.SetActive(false);
                            LevelPassed = true;
                            Click = false;
                            SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[2]);
                            Background.GetComponent<Image>().color = Color.red;
                            
                            PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                            AdManage.ShowInterstitial();
                        }
                    }
                }
            }
            else
            {
                // Challenge mode: passing clicks keep the run going, add score and build a new
                // round; only failures end it.
                MovementType = 0;
                GrowingWay = 0;
                RotationWay = 0;
                // Set by either passing result. It gates the score saving and the round setup
                // after the grading.
                bool ScoreAddControl = false;
                if (LevelTypeGrowOrRot)
                {
                    // Excellent on size also needs the object's z angle to equal the mark's
                    // exactly. New rounds copy the mark's rotation onto the object, and size
                    // rounds set RotationWay to 0, so in those rounds the angles stay equal.
                    if (ObjectItself.GetComponent<RectTransform>().rect.width >= ObjectMark.GetComponent<RectTransform>().rect.width - 2 && ObjectItself.GetComponent<RectTransform>().rect.width <= ObjectMark.GetComponent<RectTransform>().rect.width + 2 && ObjectItself.GetComponent<RectTransform>().rect.height >= ObjectMark.GetComponent<RectTransform>().rect.height - 2 && ObjectItself.GetComponent<RectTransform>().rect.height <= ObjectMark.GetComponent<RectTransform>().rect.height + 2 && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z == ObjectMark.GetComponent<RectTransform>().localEulerAngles.z)
                    {
                        // The label may have been hidden by the previous round's timer, so it is
                        // re-shown. CancelInvoke drops any pending hide, so an old timer cannot
                        // cut the new text short.
                        LevelPassText.gameObject.SetActive(true);
                        CancelInvoke("LevelPassTextFalser");
                        LevelPassText.text = "Excellent";
                        LevelPassText.gameObject.SetActive(true);
                        SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[0]);
                        // Excellent adds 2 to the score; Done adds 1.
                        Score += 2;
                        ScoreAddControl = true;
                        // Hides the label after one second, while the next round is already
                        // running.
                        Invoke("LevelPassTextFalser", 1);
                    }
                    else if (ObjectItself.GetComponent<RectTransform>().rect.width >= ObjectMark.GetComponent<RectTransform>().rect.width - Tolerance && ObjectItself.GetComponent<RectTransform>().rect.width <= ObjectMark.GetComponent<RectTransform>().rect.width + Tolerance && ObjectItself.GetComponent<RectTransform>().rect.height >= ObjectMark.GetComponent<RectTransform>().rect.height - Tolerance && ObjectItself.GetComponent<RectTransform>().rect.height <= ObjectMark.GetComponent<RectTransform>().rect.height + Tolerance && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= ObjectMark.GetComponent<RectTransform>().localEulerAngles.z + RotationTolerance && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= ObjectMark.GetComponent<RectTransform>().localEulerAngles.z - RotationTolerance)
                    {
                        // Done on size requires width and height within Tolerance and the z angle
                        // within RotationTolerance of the mark's. The angle window does not wrap
                        // around 0/360.
                        LevelPassText.gameObject.SetActive(true);
                        CancelInvoke("LevelPassTextFalser");
                        LevelPassText.text = "Done";
                        // Each size Done tightens the window by one until it is no longer above 4:
                        // 7 becomes 6, then 5, then 4, and then it stays there.
                        if (Tolerance > 4)
                        {
                            Tolerance -= 1;
                        }
                        SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[1]);
                        Score += 1;
                        ScoreAddControl = true;
                        Invoke("LevelPassTextFalser", 1);
                    }
                    else
                    {
                        // A failure ends the run: it shows the red background, schedules the scene
                        // change and shows the interstitial.
                        LevelPassText.gameObject.SetActive(true);
                        CancelInvoke("LevelPassTextFalser");
                        LevelPassText.text = "Failed!";
                        GameMusic.SetActive(false);
                        LevelPassed = true;
                        Click = false;
                        SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[2]);
                        // Instability is turned off and both speeds are zeroed, so the object
                        // stays still while the result shows.
                        UnstableGrowingVelocity = false;
                        UnstableRotationVelocity = false;
                        GrowingVelocity = 0;
                        RotationVelocity = 0;
                        Background.GetComponent<Image>().color = Color.red;
                        PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                        AdManage.ShowInterstitial();
                    }
                }
                else if (SymetryType == 0)
                {
                    // Rotation grading uses the same windows as normal mode for this SymetryType,
                    // but passes add score instead of ending the level.
                    if (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 2 || ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 360 - 2)
                    {
                        LevelPassText.gameObject.SetActive(true);
                        CancelInvoke("LevelPassTextFalser");
                        LevelPassText.text = "Excellent";
                        SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[0]);
                        Score += 2;
                        ScoreAddControl = true;
                        Invoke("LevelPassTextFalser", 1);
                    }
                    else
                    {
                        if (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= RotationTolerance || ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 360 - RotationTolerance)
                        {
                            LevelPassText.gameObject.SetActive(true);
                            CancelInvoke("LevelPassTextFalser");
                            LevelPassText.text = "Done";
                            // Each rotation Done tightens the angle window by one degree until it
                            // is no longer above 4.
                            if (RotationTolerance > 4)
                            {
                                RotationTolerance -= 1;
                            }
                            SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[1]);
                            Score += 1;
                            ScoreAddControl = true;
                            Invoke("LevelPassTextFalser", 1);
                        }
                        else
                        {
                            // Failure on a type 0 rotation round, handled the same way as a size
                            // failure.
                            LevelPassText.gameObject.SetActive(true);
                            CancelInvoke("LevelPassTextFalser");
                            LevelPassText.text = "Failed!";
                            GameMusic.SetActive(false);
                            LevelPassed = true;
                            Click = false;
                            SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[2]);
                            UnstableGrowingVelocity = false;
                            UnstableRotationVelocity = false;
                            GrowingVelocity = 0;
                            RotationVelocity = 0;
                            Background.GetComponent<Image>().color = Color.red;
                            PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                            AdManage.ShowInterstitial();
                        }
                    }
                }
                else if (SymetryType == 1)
                {
                    // Type 1 windows around 0 and 180 degrees, as in normal mode.
                    if (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 2 || ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 360 - 2 || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 180 + 2 && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 180 - 2))
                    {
                        LevelPassText.gameObject.SetActive(true);
                        CancelInvoke("LevelPassTextFalser");
                        LevelPassText.text = "Excellent";
                        SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[0]);
                        Score += 2;
                        ScoreAddControl = true;
                        Invoke("LevelPassTextFalser", 1);
                    }
                    else
                    {
                        // The Done window for type 1 uses RotationTolerance, and a pass tightens
                        // it.
                        if (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= RotationTolerance || ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 360 - RotationTolerance || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 180 + RotationTolerance && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 180 - RotationTolerance))
                        {
                            LevelPassText.gameObject.SetActive(true);
                            CancelInvoke("LevelPassTextFalser");
                            LevelPassText.text = "Done";
                            if (RotationTolerance > 4)
                            {
                                RotationTolerance -= 1;
                            }
                            SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[1]);
                            Score += 1;
                            ScoreAddControl = true;
                            Invoke("LevelPassTextFalser", 1);
                        }
                        else
                        {
                            // Failure on a type 1 rotation round, handled the same way as other
                            // challenge failures.
                            LevelPassText.gameObject.SetActive(true);
                            CancelInvoke("LevelPassTextFalser");
                            LevelPassText.text = "Failed!";
                            GameMusic.SetActive(false);
                            LevelPassed = true;
                            Click = false;
                            SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[2]);
                            UnstableGrowingVelocity = false;
                            UnstableRotationVelocity = false;
                            GrowingVelocity = 0;
                            RotationVelocity = 0;
                            Background.GetComponent<Image>().color = Color.red;
                            PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                            AdManage.ShowInterstitial();
                        }
                    }
                }
                else if (SymetryType == 2)
                {
                    // Type 2 windows around 0, 90, 180 and 270 degrees, as in normal mode.
                    if (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 2 || ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 360 - 2 || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 90 + 2 && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 90 - 2) || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 270 + 2 && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 270 - 2) || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 180 + 2 && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 180 - 2))
                    {
                        LevelPassText.gameObject.SetActive(true);
                        CancelInvoke("LevelPassTextFalser");
                        LevelPassText.text = "Excellent";
                        SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[0]);
                        Score += 2;
                        ScoreAddControl = true;
                        Invoke("LevelPassTextFalser", 1);
                    }
                    else
                    {
                        // The Done window for type 2 uses RotationTolerance at all four angles.
                        if (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= RotationTolerance || ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 360 - RotationTolerance || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 90 + RotationTolerance && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 90 - RotationTolerance) || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 270 + RotationTolerance && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 270 - RotationTolerance) || (ObjectItself.GetComponent<RectTransform>().localEulerAngles.z <= 180 + RotationTolerance && ObjectItself.GetComponent<RectTransform>().localEulerAngles.z >= 180 - RotationTolerance))
                        {
                            LevelPassText.gameObject.SetActive(true);
                            CancelInvoke("LevelPassTextFalser");
                            LevelPassText.text = "Done";
                            if (RotationTolerance > 4)
                            {
                                RotationTolerance -= 1;
                            }
                            SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[1]);
                            Score += 1;
                            ScoreAddControl = true;
                            Invoke("LevelPassTextFalser", 1);
                        }
                        else
                        {
                            // Failure on a type 2 rotation round, handled the same way as other
                            // challenge failures.
                            LevelPassText.gameObject.SetActive(true);
                            CancelInvoke("LevelPassTextFalser");
                            LevelPassText.text = "Failed!";
                            GameMusic.SetActive(false);
                            LevelPassed = true;
                            Click = false;
                            SoundManager.GetComponent<AudioSource>().PlayOneShot(Sounds[2]);
                            UnstableGrowingVelocity = false;
                            UnstableRotationVelocity = false;
                            GrowingVelocity = 0;
                            RotationVelocity = 0;
                            Background.GetComponent<Image>().color = Color.red;
                            PlayerPrefs.SetInt("InterstitialCounter", PlayerPrefs.GetInt("InterstitialCounter") + 1);
                            AdManage.ShowInterstitial();
                        }
                    }
                }
                // Runs only after a passing click. A failure skips it, so LatestScore keeps the
                // last passing total.
                if (ScoreAddControl)
                {
                    
                    PlayerPrefs.SetInt("LatestScore", Score);
                    // HighestScore only ever increases.
                    if (Score > PlayerPrefs.GetInt("HighestScore"))
                    {
                        PlayerPrefs.SetInt("HighestScore", Score);
                    }
                    // The speed rises by one at each listed total. Scores climb by 1 or 2, so a
                    // total can be skipped: going from 4 to 6 never hits 5, and that step is lost.
                    if(Score == 5 || Score == 10 || Score == 15 || Score == 20 || Score == 30 || Score == 40 || Score == 50 || Score == 60 || Score == 70 || Score == 80 || Score == 90 || Score == 100 || Score == 150 || Score == 200)
                    {
                        GrowingVelocity += 1;
                    }
                    ScoreBoard.GetComponent<Text>().text = Score.ToString();
                    // Random.Range with ints excludes the upper bound, so any valid index can be
                    // drawn. Shapes must not be empty.
                    RandomShapeArrayNumber = Random.Range(0, Shapes.Length);

                    // Draws up to 100 widths between 50 and 200 and keeps the first that is a
                    // whole multiple of GrowingVelocity. If none matches, the last draw is kept.
                    // With speed 4, a draw of 50 is rejected and 52 is accepted.
                    for (int i = 0; i < 100; i++)
                    {
                        RandomWidthValue = Random.Range(50, 201);
                        // The int width is promoted to float for the remainder, so a fractional
                        // speed such as 2.5 also works: 50 % 2.5 is 0.
                        if (RandomWidthValue % GrowingVelocity == 0)
                        {
                            break;
                        }
                    }
                    // Below a score of 10, RotationWay keeps the 0 set at the start of this click,
                    // so every round is a plain size round.
                    if (Score >= 10)
                    {
                        // Random.Range(0, 2) yields 0 or 1, so a size round and a rotation round
                        // are equally likely, except for shape index 0.
                        int SizeOrRotationRandomFactor = Random.Range(0, 2);
                        UnstableGrowingVelocity = false;
                        UnstableRotationVelocity = false;
                        
                        int RandomFactorGrowDecreaseSpeed = Random.Range(0, 2);

                        if (RandomFactorGrowDecreaseSpeed == 1)
                        {
                            DecreaseOrIncreaseVelocity = true;
                            // A float range. With speed 4 the step is between 1 and 3 here, and
                            // between 1 and 8 in the branch below.
                            UnstableVelocityChangeValue = Random.Range(GrowingVelocity/4, (GrowingVelocity *3)/4);
                        }
                        else
                        {
                            DecreaseOrIncreaseVelocity = false;
                            UnstableVelocityChangeValue = Random.Range(GrowingVelocity / 4, GrowingVelocity * 2);
                        }

                        // Shape index 0 is always given a size round.
                        if (RandomShapeArrayNumber == 0)
                        {
                            SizeOrRotationRandomFactor = 0;
                        }
                        // Size round: RotationWay 0 sends the setup below into the size branch,
                        // and ItShouldBeSameSize false keeps SameSizer from stopping the growth.
                        if (SizeOrRotationRandomFactor == 0)
                        {
                            ItShouldBeSameSize = false;
                            RotationWay = 0;
                            int RandomFactorForRandomGrowingSpeed = Random.Range(0, 2);
                            if (RandomFactorForRandomGrowingSpeed == 1)
                            {
                                UnstableGrowingVelocity = true;
                                // This replaces the step drawn above, so an unstable size round
                                // always varies by half the speed, for example 2 when the speed is
                                // 4.
                                UnstableVelocityChangeValue = GrowingVelocity / 2;
                            }
                            else
                            {
                                UnstableGrowingVelocity = false;
                            }
                            
                        }
                        else
                        {
                            // Rotation round: the object takes the mark's size through SameSizer,
                            // and the step drawn above becomes the rotation speed's random-walk
                            // step.
                            ItShouldBeSameSize = true;
                            int RandomFactorForRandomRotationSpeed = Random.Range(0, 2);
                            if (RandomFactorForRandomRotationSpeed == 1)
                            {
                                UnstableRotationVelocity = true;
                            }
                            else
                            {
                                UnstableRotationVelocity = false;
                            }
                            // The spin direction is 1 or 2, and it is nonzero, so the setup below
                            // chooses a rotation level.
                            RotationWay = Random.Range(1, 3);
                        }
                    }
                    // The mark stays square, matching the object, which grows equally in both
                    // dimensions.
                    RandomHeightValue = RandomWidthValue;
                    
                    // The sprite is swapped before the mark copies it, so both show the new shape.
                    ObjectItself.GetComponent<Image>().sprite = Shapes[RandomShapeArrayNumber];
                    // The object takes the mark's world rotation, so each round starts with the
                    // two angles equal.
                    ObjectItself.GetComponent<RectTransform>().rotation = ObjectMark.GetComponent<RectTransform>().rotation;
                    ObjectMark.GetComponent<Image>().sprite = ObjectItself.GetComponent<Image>().sprite;
                    // The mark is resized before SameSizer, which reads the new size.
                    ObjectMark.GetComponent<RectTransform>().sizeDelta = new Vector2(RandomWidthValue, RandomHeightValue);

                    // On rotation rounds this snaps the object to the new mark size and sets
                    // GrowingWay to 0; on size rounds it does nothing because ItShouldBeSameSize
                    // is false.
                    SameSizer();
                    // RotationWay 0 means a size round, graded on width and height.
                    if (RotationWay == 0)
                    {
                        LevelTypeGrowOrRot = true;
                        
                        // Random.Range(0, 3) picks MovementType 0, 1 or 2, and the next line
                        // starts it growing or shrinking. The object keeps its size from the
                        // click, so the new round starts from there.
                        MovementType = Random.Range(0, 3);
                        GrowingWay = Random.Range(1, 3);
                    }
                    
                    else
                    {
                        // Rotation round: the accepted angles come from this per-shape table.
                        LevelTypeGrowOrRot = false;
                        // Only indices 1 to 89 are listed. Index 0 never reaches here, and any
                        // higher index keeps the SymetryType of the previous round.
                        switch (RandomShapeArrayNumber)
                        {
                            case 1:
                                SymetryType = 2;
                            break;
                            case 2:
                                SymetryType = 0;
                            break;
                            case 3:
                                SymetryType = 2;
                            break;
                            case 4:
                                SymetryType = 2;
                            break;
                            case 5:
                                SymetryType = 1;
                            break;
                            case 6:
                                SymetryType = 1;
                            break;
                            case 7:
                                SymetryType = 1;
                            break;
                            case 8:
                                SymetryType = 0;
                            break;
                            case 9:
                                SymetryType = 0;
                            break;
                            case 10:
                                SymetryType = 0;
                            break;
                            case 11:
                                SymetryType = 2;
                            break;
                            case 12:
                                SymetryType = 1;
                            break;
                            case 13:
                                SymetryType = 2;
                            break;
                            case 14:
                                SymetryType = 1;
                            break;
                            case 15:
                                SymetryType = 2;
                            break;
                            case 16:
                                SymetryType = 1;
                            break;
                            case 17:
                                SymetryType = 1;
                            break;
                            case 18:
                                SymetryType = 1;
                            break;
                            case 19:
                                SymetryType = 1;
                            break;
                            case 20:
                                SymetryType = 1;
                            break;
                            case 21:
                                SymetryType = 2;
                            break;
                            case 22:
                                SymetryType = 2;
                            break;
                            case 23:
                                SymetryType = 1;
                            break;
                            case 24:
                                SymetryType = 2;
                            break;
                            case 25:
                                SymetryType = 2;
                            break;
                            case 26:
                                SymetryType = 0;
                            break;
                            case 27:
                                SymetryType = 0;
                            break;
                            case 28:
                                SymetryType = 2;
                            break;
                            case 29:
                                SymetryType = 2;
                            break;
                            case 30:
                                SymetryType = 1;
                            break;
                            case 31:
                                SymetryType = 2;
                            break;
                            case 32:
                                SymetryType = 2;
                            break;
                            case 33:
                                SymetryType = 0;
                            break;
                            case 34:
                                SymetryType = 0;
                            break;
                            case 35:
                                SymetryType = 0;
                            break;
                            case 36:
                                SymetryType = 0;
                            break;
                            case 37:
                                SymetryType = 0;
                            break;
                            case 38:
                                SymetryType = 1;
                            break;
                            case 39:
                                SymetryType = 0;
                            break;
                            case 40:
                                SymetryType = 0;
                            break;
                            case 41:
                                SymetryType = 0;
                            break;
                            case 42:
                                SymetryType = 0;
                            break;
                            case 43:
                                SymetryType = 0;
                            break;
                            case 44:
                                SymetryType = 1;
                            break;
                            case 45:
                                SymetryType = 2;
                            break;
                            case 46:
                                SymetryType = 2;
                            break;
                            case 47:
                                SymetryType = 1;
                            break;
                            case 48:
                                SymetryType = 0;
                            break;
                            case 49:
                                SymetryType = 0;
                            break;
                            case 50:
                                SymetryType = 0;
                            break;
                            case 51:
                                SymetryType = 2;
                            break;
                            case 52:
                                SymetryType = 0;
                            break;
                            case 53:
                                SymetryType = 2;
                            break;
                            case 54:
                                SymetryType = 2;
                            break;
                            case 55:
                                SymetryType = 1;
                            break;
                            case 56:
                                SymetryType = 0;
                            break;
                            case 57:
                                SymetryType = 1;
                            break;
                            case 58:
                                SymetryType = 0;
                            break;
                            case 59:
                                SymetryType = 1;
                            break;
                            case 60:
                                SymetryType = 0;
                            break;
                            case 61:
                                SymetryType = 1;
                            break;
                            case 62:
                                SymetryType = 0;
                            break;
                            case 63:
                                SymetryType = 0;
                            break;
                            case 64:
                                SymetryType = 0;
                            break;
                            case 65:
                                SymetryType = 1;
                            break;
                            case 66:
                                SymetryType = 0;
                            break;
                            case 67:
                                SymetryType = 0;
                            break;
                            case 68:
                                SymetryType = 2;
                            break;
                            case 69:
                                SymetryType = 2;
                            break;
                            case 70:
                                SymetryType = 2;
                            break;
                            case 71:
                                SymetryType = 2;
                            break;
                            case 72:
                                SymetryType = 2;
                            break;
                            case 73:
                                SymetryType = 2;
                            break;
                            case 74:
                                SymetryType = 1;
                            break;
                            case 75:
                                SymetryType = 1;
                            break;
                            case 76:
                                SymetryType = 1;
                            break;
                            case 77:
                                SymetryType = 2;
                            break;
                            case 78:
                                SymetryType = 2;
                            break;
                            case 79:
                                SymetryType = 2;
                            break;
                            case 80:
                                SymetryType = 1;
                            break;
                            case 81:
                                SymetryType = 0;
                            break;
                            case 82:
                                SymetryType = 0;
                            break;
                            case 83:
                                SymetryType = 2;
                            break;
                            case 84:
                                SymetryType = 0;
                            break;
                            case 85:
                                SymetryType = 2;
                            break;
                            case 86:
                                SymetryType = 2;
                            break;
                            case 87:
                                SymetryType = 0;
                            break;
                            case 88:
                                SymetryType = 0;
                            break;
                            // This is the last listed index; after the switch the round is ready,
                            // and Update moves the object from the next frame.
                            case 89:
                                SymetryType = 0;
                            break;

                        }
                                        
                    }
                }
            }
            

        }

    }

    
}
