/*
 * Writes first-run defaults into PlayerPrefs before the base loader starts: zero distance, button
 * controls, kilometres as the speed unit, and ABS, ESP and TCS switched on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CDLoader : GameLoaderManager {
    public override void Start(){
        setInitialDistanceTravaled();
        selectedControl();
        selectedSpeedUnit();
        activeAllAssistsIfNotExist();
        // Called last so that every default is already stored when the base start logic runs.
        base.Start();
    }

    private void setInitialDistanceTravaled(){
        // Each helper writes only missing keys, so saved choices are kept. The distance is stored
        // as a string, not a number.
        if (!PlayerPrefs.HasKey(CDSettings.PP_DISTANCE_TRAVELED))
            PlayerPrefs.SetString(CDSettings.PP_DISTANCE_TRAVELED, "0");
    }

    private void selectedControl(){
        if (!PlayerPrefs.HasKey(CDSettings.PP_SELECTED_CONTROL))
            PlayerPrefs.SetInt(CDSettings.PP_SELECTED_CONTROL, (int) ControlType.BUTTON);
    }

    private void selectedSpeedUnit(){
        if (!PlayerPrefs.HasKey(CDSettings.PP_SELECTED_SPEED_UNIT))
            PlayerPrefs.SetInt(CDSettings.PP_SELECTED_SPEED_UNIT, (int) GameSettings.SpeedUnit.KM);
    }

    private void activeAllAssistsIfNotExist(){
        if (!PlayerPrefs.HasKey(CDSettings.PP_ABS_ACTIVE))
            PlayerPrefs.SetInt(CDSettings.PP_ABS_ACTIVE, 1);
        if (!PlayerPrefs.HasKey(CDSettings.PP_ESP_ACTIVE))
            PlayerPrefs.SetInt(CDSettings.PP_ESP_ACTIVE, 1);
        if (!PlayerPrefs.HasKey(CDSettings.PP_TCS_ACTIVE))
            PlayerPrefs.SetInt(CDSettings.PP_TCS_ACTIVE, 1);
    }
}
