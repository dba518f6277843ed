/*
 * Posts a form holding fixed email, question and answer fields and the current local time to a web
 * endpoint, then logs the response text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class NWWWData : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    public void StartSendQuestion()
    {
        StartCoroutine(SendQuestion());
    }

    /// <summary>
    /// Runs as a coroutine: yielding the request suspends it until the request completes, then the
    /// response is logged and the request disposed.
    /// </summary>
    private IEnumerator SendQuestion()
    {
        WWWForm form = new WWWForm();
        DateTime now = System.DateTime.Now;
        form.AddField("email", "player@mail.example");
        form.AddField("question", "ฤษฤ๋ษศฤฌศฌฤ๋ฌฤศ");
        form.AddField("answer", "ฟหเยฟเ่ยฟหเฟยนเฟคเจตีไจเ่นหฟยเ่ฟหรนเั้รน");
        form.AddField("date", now.ToString());

        WWW www = new WWW("http://quiz.example/quiz/word_reverse.php", form);
        yield return www;
        Debug.Log(www.text);
        www.Dispose();
    }
    // Update is called once per frame
    void Update()
    {
    }
}
