/*
 * Runs the in-level HUD. A sidebar slides between a hidden x (startX, tuned to the screen aspect
 * in Start) and a shown x (endX). A tap or click is raycast and matched to HUD buttons by object
 * name. The P key, a tap on the pause button, or the app going to background toggles pause
 * together with the sidebar. Pause state lives in currentPage plus the global Time.timeScale,
 * which PauseGame saves and UnPauseGame restores. Update runs before LateUpdate, so menuStopFlag
 * already mirrors shouldDisplaySidebar when input is handled.
 */
using System.Linq;
using System;
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class HudManagaer : MonoBehaviour {
    private bool shouldDisplaySidebar;
    private bool menuStopFlag;
    private float startX = -8.35f;
    private float endX = -4.7f;
    public GameObject soundButton;
    public Texture2D[] soundBtnTextures;
    private float savedTimeScale;
    private System.Object pauseFilter;
    public GameObject pausePlane;
    private Page currentPage = Page.PLAY;
    private RaycastHit hitInfo;
    private Ray ray;
    public virtual void Awake() {
        Vector3 position = transform.position;
        position.x = startX;
        transform.position = position;
        shouldDisplaySidebar = false;
        menuStopFlag = false;
        // Time.timeScale is global and survives scene loads, so a level replayed or left from the
        // pause menu would otherwise start with time stopped.
        Time.timeScale = 1.0f;
        Time.fixedDeltaTime = 0.02f;
        pausePlane.SetActive(false);
    }

    public virtual void Start() {
        float scrnWidth = Screen.width;
        float scrnHeight = Screen.height;
        float ratio = scrnWidth / scrnHeight;
        Vector3 position;
        // Ratios from 1.5 to 1.6 move the hidden sidebar 1 unit right, and narrower screens move
        // it further: 4:3 (1.333) gives -8.35 + 1 + 0.337 × 4.3 ≈ -5.90. Ratios above 1.67 move it
        // left, so 16:9 (1.778) gives about -8.72. Ratios above 1.6 up to 1.67 keep -8.35.
        if (ratio >= 1.5f && ratio <= 1.6f) {
            startX += 1.0f;
            position = transform.position;
            position.x = startX;
            transform.position = position;
        } else if (ratio < 1.5f) {
            startX = startX + 1 + (1.67f - ratio) * 4.3f;
            position = transform.position;
            position.x = startX;
            transform.position = position;
        } else if (ratio > 1.67f) {
            startX = startX - (ratio - 1.67f) * 3.4f;
            position = transform.position;
            position.x = startX;
            transform.position = position;
        }
    }

    public virtual void Update() {
        showMainMenu();
        if (gameManager.soundEnable) {
            soundButton.GetComponent<Renderer>().material.mainTexture = soundBtnTextures[0];
        } else {
            soundButton.GetComponent<Renderer>().material.mainTexture = soundBtnTextures[1];
        }
    }

    public virtual void showMainMenu() {
        Vector3 position = transform.position;
        if (shouldDisplaySidebar) {
            // Lerping by 0.25 covers a quarter of the remaining distance each frame, so the slide
            // eases out. It uses no deltaTime, so it depends on frame rate and keeps moving while
            // timeScale is 0.
            position.x = Mathf.Lerp(transform.position.x, endX, 0.25f);
            transform.position = position;
            menuStopFlag = true;
        } else {
            position.x = Mathf.Lerp(transform.position.x, startX, 0.25f);
            transform.position = position;
            menuStopFlag = false;
        }
    }

    public virtual void LateUpdate() {
        touchManager();
        if (Input.GetKeyDown(KeyCode.P)) {
            switch (currentPage) {
            case Page.PLAY:
                PauseGame();
                break;
            case Page.PAUSE:
                UnPauseGame();
                break;
            default:
                currentPage = Page.PLAY;
                break;
            }
            // This is set true, then cleared if the sidebar was already shown, so each press flips
            // the sidebar in step with the pause toggle.
            shouldDisplaySidebar = true;
            if (shouldDisplaySidebar && menuStopFlag) {
                shouldDisplaySidebar = false;
            }
        }
    }

    public virtual void OnApplicationPause(bool _pauseStatus) {
        // Only going to background is handled; returning does nothing, and an already paused game
        // stays paused.
        if (_pauseStatus && currentPage == Page.PLAY) {
            print ("paused");
            // The condition above requires PLAY, so this switch always takes the PauseGame case.
            switch (currentPage) {
            case Page.PLAY:
                PauseGame();
                break;
            case Page.PAUSE:
                UnPauseGame();
                break;
            default:
                currentPage = Page.PLAY;
                break;
            }
            shouldDisplaySidebar = true;
            if (shouldDisplaySidebar && menuStopFlag) {
                shouldDisplaySidebar = false;
            }
        }
    }

    public virtual void touchManager() {
        // Only the first touch in its Began phase counts; failing that, a left-button press this
        // frame is used, and with neither the method returns before raycasting.
        if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Began) {
            ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
        } else {
            if (Input.GetMouseButtonDown(0)) {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            } else {
                return;
            }
        }
        if (Physics.Raycast(ray, out hitInfo)) {
            GameObject objectHit = hitInfo.transform.gameObject;
            string tapName = objectHit.name;
            switch (tapName) {
            case "_pauseHUD":
                switch (currentPage) {
                case Page.PLAY:
                    PauseGame();
                    break;
                case Page.PAUSE:
                    UnPauseGame();
                    break;
                default:
                    currentPage = Page.PLAY;
                    break;
                }
                shouldDisplaySidebar = true;
                if (shouldDisplaySidebar && menuStopFlag) {
                    shouldDisplaySidebar = false;
                }
                break;
            case "_replay":
                makeButtonBigger(hitInfo.transform.gameObject);
                Application.LoadLevel(Application.loadedLevelName);
                break;
            case "_sound":
                // The choice is kept in shared gameManager.soundEnable, which Update reads for the
                // icon. It is also stored under "soundEnabled" (1 on, 0 off) and applied at once
                // through AudioListener.volume.
                if (gameManager.soundEnable) {
                    gameManager.soundEnable = false;
                    PlayerPrefs.SetInt("soundEnabled", 0);
                    AudioListener.volume = 0;
                } else {
                    gameManager.soundEnable = true;
                    PlayerPrefs.SetInt("soundEnabled", 1);
                    AudioListener.volume = 1;
                }
                break;
            case "_menu":
                makeButtonBigger(hitInfo.transform.gameObject);
                Application.LoadLevel("WorldSelection");
                break;
            }
        }
    }

    public virtual void makeButtonBigger(GameObject _objectHit) {
        Vector3 scale = _objectHit.transform.localScale;
        scale.x = scale.x + 0.25f;
        scale.z = scale.z + 0.25f;
        _objectHit.transform.localScale = scale;
    }

    public virtual void PauseGame() {
        // The old scale is kept so UnPauseGame can restore it. The currentPage switch keeps
        // PauseGame from running twice in a row, which would overwrite the saved scale with 0.
        savedTimeScale = Time.timeScale;
        Time.timeScale = 0f;
        pausePlane.SetActive(true);
        currentPage = Page.PAUSE;
    }

    public virtual void UnPauseGame() {
        Time.timeScale = savedTimeScale;
        Time.fixedDeltaTime = 0.02f;
        pausePlane.SetActive(false);
        currentPage = Page.PLAY;
    }

    public virtual bool IsGamePaused() {
        return (Time.timeScale == 0);
    }

    public virtual int convertToInt(string stringContainingNumber) {
        // This parses from the first digit to the end of the string, so "level_12" gives "12" and
        // then 12. A string with no digit gives index -1, which Substring rejects, and trailing
        // non-digits make ToInt32 throw.
        return Convert.ToInt32(stringContainingNumber.Substring(stringContainingNumber.ToList().FindIndex(c => Char.IsDigit(c))));
    }

    public virtual void Main() {
    }
}
