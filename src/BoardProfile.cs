/*
 * Fills the player profile panel from StaticData and the sign-in service, and lets the player
 * rename, pick a flag icon, and back up or restore saved preferences. ShowBoard activates the
 * panel and SetupProfile reads every figure fresh, so values changed elsewhere show each time it
 * opens. Backup and Recover both sign the player in first, because the remote path is built from
 * the signed-in user id. After a fresh sign-in SetupProfile runs again so the ID line no longer
 * shows the fallback text. Backup writes the int, string and float preferences as three JSON
 * documents, and Recover writes them back into SavePrefs and reloads the GameStart scene.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class BoardProfile : MonoBehaviour
{
    [SerializeField] private Board boardProcessing;
    [SerializeField] private BoardConfirm boardConfirm;
    [SerializeField] private BoardNotice boardNotice;
    [SerializeField] private BoardNational boardNational;

    [SerializeField] private TextMeshPro textWorldMap;
    [SerializeField] private TextMeshPro textHero;
    [SerializeField] private TextMeshPro textMap;
    [SerializeField] private TextMeshPro textScore;
    [SerializeField] private TextMeshPro nameText;
    [SerializeField] private TextMeshPro textId;
    [SerializeField] private TextMeshPro textVersion;
    [SerializeField] private SpriteRenderer iconRenderer;


    public void ShowBoard() {
        gameObject.SetActive(true);

        SetupProfile();
    }


    private void SetupProfile() {
        SetName(StaticData.playerName);
        SetID(id);
        SetVersion(StaticData.dateTimeBackup);

        SetWorldMap();
        SetHero();
        SetMap();
        SetScore();

        // The saved icon index picks the sprite from the flag board, so it must be a valid index
        // into that board's sprite array.
        SetIcon(boardNational.GetIcon(StaticData.iconIndex));
    }

    private void SetName(string s) {
        // Names longer than 15 characters keep their first 15 and gain "...", so a 20-letter name
        // is shown as 18 characters.
        if (s.Length > 15) {
            s = s.Remove(15);
            s += "...";
        }
        nameText.text = s;
    }

    private void SetID(string id) {
        textId.text = "ID: " + id;
    }


    private void SetVersion(string version) {
        textVersion.text = GetText("version") + ": " + version;
    }


    private void SetWorldMap() {
        textWorldMap.text = GetText("world") + "\t" + "1 /3";
    }

    private void SetHero() {
        // Counts unlocked heroes by casting 0 to n-1 to TypeHero, which covers every hero only
        // while the enum values run from 0 without gaps; five heroes with two unlocked show "2/5".
        int numberHero = System.Enum.GetValues(typeof(hero.TypeHero)).Length;

        int numberIsUnlock = 0;
        for (int i = 0; i < numberHero; i++) {
            if (StaticData.IsUnlockHero((hero.TypeHero)i)) {
                numberIsUnlock++;
            }
        }

        textHero.text =  GetText("hero") + "\t" + numberIsUnlock.ToString() + "/" + numberHero.ToString();
    }


    private void SetMap() {
        textMap.text = GetText("map") + "\t" + StaticData.mapCurrent + "/" + StaticData.maxMap;
    }

    private void SetScore() {
        textScore.text = GetText("score") + "\t" + score;
    }


    public void Rename() {
        StartCoroutine(KeyBoardAction(s => {
            // A null or empty result leaves the current name unchanged.
            if (s != null && s != string.Empty) {
                string newName = string.Empty;
                for (var i = 0; i < s.Length; i++) {
                    char c = s[i];
                    // Because && binds tighter than ||, a character is kept when it is a letter or
                    // whitespace, and digits, punctuation and symbols each become '#', so "Ann 7!"
                    // is stored as "Ann ##".
                    if (!char.IsSymbol(c) && char.IsLetter(c) || char.IsWhiteSpace(c)) {
                        newName += s[i];
                    } else {
                        newName += '#';
                    }
                }
                // The filtered name is saved in full, so SetName's truncation only affects what is
                // displayed.
                StaticData.playerName = newName;
                SetName(newName);
            }
        }));
    }


    private int score {
        get {
            return 0;
        }
    }

    /// <summary>
    /// Backup and Recover build their remote paths from this value, which is why both sign in
    /// before reaching their actions; when no one is signed in it yields the text "no data".
    /// </summary>
    private string id {
        get {
            return GooglePlaySerivceManager.Instance.IsSignIn() ? GooglePlaySerivceManager.Instance.GetUser().id : "no data";
        }
    }

    private string nameGooglePlay {
        get {
            return GooglePlaySerivceManager.Instance != null && GooglePlaySerivceManager.Instance.IsSignIn() ? GooglePlaySerivceManager.Instance.GetUser().userName : "no data";
        }
    }

    private IEnumerator KeyBoardAction(System.Action<string> onComplete) {
        // The keyboard opens prefilled with the current name.
        TouchScreenKeyboard keyboard = TouchScreenKeyboard.Open(StaticData.playerName, TouchScreenKeyboardType.NamePhonePad);

        // Any status but Visible closes the keyboard; only Done confirms it.
        yield return new WaitUntil(() => keyboard.status != TouchScreenKeyboard.Status.Visible);

        if (keyboard.status == TouchScreenKeyboard.Status.Done && onComplete != null) {
            onComplete(keyboard.text);
        }
    }

    public void ChangeNational() {
        boardNational.gameObject.SetActive(true);
    }

    public void SetIcon(SpriteRenderer spriteRenderer) {
        SetIcon(spriteRenderer.sprite);

        // The renderer's position in the flag board is saved so SetupProfile can restore the same
        // sprite; a renderer that is not in that board stores -1.
        StaticData.iconIndex = boardNational.GetIndex(spriteRenderer);
    }

    public void SetIcon(Sprite sprite) {
        iconRenderer.sprite = sprite;
    }


    /// <summary>
    /// When sign-in fails, only a notice is shown and nothing is uploaded.
    /// </summary>
    public void Backup() {
        if (!GooglePlaySerivceManager.Instance.IsSignIn()) {
            GooglePlaySerivceManager.Instance.SignIn(success => {
                if (success) {
                    SetupProfile();
                    BackupAction();
                } else {
                    boardNotice.ShowInfo(GetText("noSignInGoogleRequest"));
                }
            });
        }
        else {
            BackupAction();
        }
    }

    /// <summary>
    /// Uploads three separate documents (int, string and float values) under Backup/&lt;id&gt;. The
    /// shared countUp closes the progress board only when all three callbacks have arrived, in any
    /// order, and the notice tells success only when all three were stored.
    /// </summary>
    private void BackupAction() {
        if (FirebaseDatabaseManager.CanActive()) {
            // The timestamp is written and shown before any upload starts, so it changes even if
            // an upload later reports failure.
            StaticData.dateTimeBackup = System.DateTime.Now.ToString();
            SetVersion(StaticData.dateTimeBackup);

            boardProcessing.Open();

            Dictionary<string, int> keyIntSend = new Dictionary<string, int>();
            // KeyPrefs supplies the keys and their defaults; each key's saved value is read with
            // its default as the fallback, so keys that were never saved are uploaded with their
            // default.
            Dictionary<string, int> keyIntPref = KeyPrefs.GetDictionaryKeyInt();
            int countUp = 0;
            bool allUp = true;
            List<string> keyStrings = new List<string>(keyIntPref.Keys);
            for (int i = 0; i < keyStrings.Count; i++)
            {
                string key = keyStrings[i];
                int value = SavePrefs.GetInt(key, keyIntPref[key]);
                keyIntSend.Add(key, value);
            }

            string json = JsonParse.ToJson(keyIntSend);
            // The three callbacks share countUp and allUp through the closure; if results arrive
            // true, false, true, allUp ends false and the failure text is shown.
            FirebaseDatabaseManager.Instance.UploadDatabse("Backup/" + id + "/KeyInt", json, a => {
                countUp++;
                allUp &= a;
                if (countUp == 3) {
                    BackupSuccess(allUp);
                }
            });





            Dictionary<string, string> keyStringSend = new Dictionary<string, string>();
            Dictionary<string, string> keyStringPref = KeyPrefs.GetDictionaryKeyString();
            // The json and keyStrings locals are reused, but each upload call has already received
            // its own json string, so reassigning them does not change what was sent.
            keyStrings = new List<string>(keyStringPref.Keys);
            for (int i = 0; i < keyStrings.Count; i++) {
                string key = keyStrings[i];
                string value = SavePrefs.GetString(key, keyStringPref[key]);
                keyStringSend.Add(key, value);
            }

            json = JsonParse.ToJson(keyStringSend);
            FirebaseDatabaseManager.Instance.UploadDatabse("Backup/" + id + "/KeyString", json, a => {
                countUp++;
                allUp &= a;
                if (countUp == 3) {
                    BackupSuccess(allUp);
                }
            });




            Dictionary<string, float> keyFloatSend = new Dictionary<string, float>();
            Dictionary<string, float> keyFloatPref = KeyPrefs.GetDictionaryKeyFloat();
            keyStrings = new List<string>(keyFloatPref.Keys);
            for (int i = 0; i < keyStrings.Count; i++) {
                string key = keyStrings[i];
                float value = SavePrefs.GetFloat(key, keyFloatPref[key]);
                keyFloatSend.Add(key, value);
            }


            json = JsonParse.ToJson(keyFloatSend);
            FirebaseDatabaseManager.Instance.UploadDatabse("Backup/" + id + "/KeyFloat", json, a => {
                countUp++;
                allUp &= a;
                if (countUp == 3) {
                    BackupSuccess(allUp);
                }
            });
        }
        else {
            // Reached when the database is not available; the processing board is not opened and
            // nothing is uploaded.
            boardNotice.ShowInfo(GetText("noConnectionToGooglePlayRequest"));
        }
    }

    private void BackupSuccess(bool allUp) {
        boardProcessing.Close();
        boardNotice.ShowInfo(GetText(allUp ? "backupSuccess" : "noConnectionToGooglePlayRequest"));
    }


    /// <summary>
    /// Uses the same sign-in gate as Backup, but ends in RecoverAction.
    /// </summary>
    public void Recover() {
        if (!GooglePlaySerivceManager.Instance.IsSignIn()) {
            GooglePlaySerivceManager.Instance.SignIn(success => {
                if (success) {
                    SetupProfile();
                    RecoverAction();
                }
                else {
                    boardNotice.ShowInfo(GetText("noSignInGoogleRequest"));
                }
            });
        }
        else {
            RecoverAction();
        }
    }


    private void RecoverAction() {
        // Nothing is downloaded unless the player confirms; the null second argument means
        // declining runs no action here.
        boardConfirm.Confirm(GetText("backupRequest"), () => {
            boardProcessing.Open();

            FirebaseDatabaseManager.Instance.DownloadDatabse("Backup/" + id, dataSnapshot => {
                if (dataSnapshot != null) {
                    // The index checks below assume the three children arrive sorted by name,
                    // KeyFloat, KeyInt, KeyString, which is why index 0 is read as float, 1 as int
                    // and 2 as string.
                    List<Firebase.Database.DataSnapshot> dataSnapshotList = new List<Firebase.Database.DataSnapshot>(dataSnapshot.Children);
                    for (int i = 0; i < dataSnapshotList.Count; i++) {
                        string v = dataSnapshotList[i].GetRawJsonValue();
                        Debug.Log(v);
                        if (i == 0) {
                            Dictionary<string, float> dic = JsonParse.FromJson<Dictionary<string, float>>(v);
                            List<string> keys = new List<string>(dic.Keys);
                            for (int d = 0; d < keys.Count; d++) {
                                string key = keys[d];
                                // Each entry overwrites the local preference with the same key;
                                // local keys that are absent from the backup are left as they are.
                                SavePrefs.SetFloat(key, dic[key]);
                            }
                        }
                        if (i == 1) {
                            Dictionary<string, int> dic = JsonParse.FromJson<Dictionary<string, int>>(v);
                            List<string> keys = new List<string>(dic.Keys);
                            for (int d = 0; d < keys.Count; d++) {
                                string key = keys[d];
                                SavePrefs.SetInt(key, dic[key]);
                            }
                        }
                        if (i == 2) {
                            Dictionary<string, string> dic = JsonParse.FromJson<Dictionary<string, string>>(v);
                            List<string> keys = new List<string>(dic.Keys);
                            for (int d = 0; d < keys.Count; d++) {
                                string key = keys[d];
                                SavePrefs.SetString(key, dic[key]);
                            }
                        }
                    }

                    // Once every value is written, the success branch loads the GameStart scene;
                    // the processing board is closed only on the failure branch.
                    LoadingManager.LoadScene("GameStart");
                    Debug.Log("Recover complete");
                }
                else {
                    boardNotice.ShowInfo(GetText("noConnectionToGooglePlayRequest"));
                    boardProcessing.Close();
                }
            });

        }, null);
    }


    private string GetText(string key) {
        // Routes every label on this panel through the current language's text table.
        return language.LanguageManager.GetText(key);
    }
}
