/*
 * Shows an animated level bar with a localized hint. Awake picks the hint for the device language
 * and falls back to English. show and hide play animator states, and a flag makes repeated calls
 * do nothing. onShowEnd starts a coroutine that grows the bar toward a fill level chosen from the
 * stored "cups" count, and onHideEnd turns the object off.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class LevelLine : MonoBehaviour {

    public Image fillLineImg;
    public Text txt;
    private Animator anim;
    /// <summary>
    /// True between show and hide; it keeps either animation from being restarted by a repeated
    /// call.
    /// </summary>
    bool showed = false;

    /// <summary>
    /// Keyed by the names of Unity's SystemLanguage values, which is what the lookup below compares
    /// against.
    /// </summary>
    IDictionary<string, string> langTxt = new Dictionary<string,string>();

    void Awake()
    {
        this.anim = this.GetComponent<Animator>();
        
        this.langTxt.Add("English", "The higher your level, the harder the game.");
        this.langTxt.Add("French", "Plus votre niveau est élevé, plus le jeu devient difficile.");
        this.langTxt.Add("Arabic", ".ﺔﺒﻌﻠﻟﺍ ﺔﺑﻭﻌﺻ ﺕﺩﺍﺯ ،ﻰﻠﻋﺃ ﻙﺍﻮﺗﺴﻣ ﻥﺎﻛ ﺎﻤﻠﻛ");
        this.langTxt.Add("Spanish", "El juego se vuelve difícil, dependiendo de su nivel.");
        this.langTxt.Add("Portuguese", "O jogo torna-se difícil dependendo do seu nível.");
        this.langTxt.Add("Turkish", "Oyun düzeyine bağlı olarak zorlaşır.");
        this.langTxt.Add("Dutch", "Het spel wordt moeilijk, afhankelijk van uw niveau.");
        this.langTxt.Add("German", "Das Spiel wird schwierig, je nach deine Niveau.");
        this.langTxt.Add("Russian", "Игра становится трудным в зависимости от вашего уровня.");
        this.langTxt.Add("Japanese", "ゲームはあなたのレベルに応じて困難になります。");
        this.langTxt.Add("ChineseSimplified", "游戏根据你的水平变得困难。");
        this.langTxt.Add("ChineseTraditional", "遊戲根據你的水平變得困難。");
        this.langTxt.Add("Indonesian", "Permainan menjadi sulit tergantung pada tingkat Anda.");
        this.langTxt.Add("Italian", "Il gioco diventa difficile, dipendente dal vostro livello.");
        this.langTxt.Add("Polish", "Gra staje się trudne w zależności od Twojego poziomu.");

        // Gives the enum name, e.g. "French"; any language without an entry, including plain
        // "Chinese", falls back to English.
        var l = Application.systemLanguage.ToString();
        if (this.langTxt.ContainsKey(l))
        {
            this.txt.text = this.langTxt[l];
        }
        else
        {
            this.txt.text = this.langTxt["English"];
        }
            
    }

    public void show()
    {
        if (!this.showed)
        {
            this.showed = true;
            // Resetting to zero makes the later fill start from empty each time the bar is shown.
            this.fillLineImg.fillAmount = 0;
            this.anim.Play("levelLineShow");
        }
    }

    public void hide()
    {
        if (this.showed)
        {
            this.showed = false;
            this.anim.Play("levelLineHide");
        }
    }

    public void onHideEnd()
    {
        this.gameObject.SetActive(false);
    }

    public void onShowEnd()
    {
        StartCoroutine(this.fillLine());
    }

    /// <summary>
    /// Picks a target from the cup band; e.g. 30 cups falls in the 20–49 band and gives 0.4846.
    /// </summary>
    private IEnumerator fillLine()
    {
        var cups = PlayerPrefs.GetInt("cups");
        float target;
        if (cups < 5)
        {
            target = 0.1685f;
        }
        else if (cups < 20)
        {
            target = 0.3275f;
        }
        else if (cups < 50)
        {
            target = 0.4846f;
        }
        else if (cups < 100)
        {
            target = 0.6436f;
        }
        else if (cups < 200)
        {
            target = 0.8024f;
        }
        else
        {
            target = 0.9614f;
        }
        // Stops just under the target, because the lerp only approaches it and never reaches it
        // exactly.
        float stop = target - 0.001f;
        while (this.fillLineImg.fillAmount < stop)
        {
            // Each step covers 10% of the remaining gap, so the motion eases out; going from 0 to
            // 0.1685 takes about 49 steps of at least 0.01 s each.
            this.fillLineImg.fillAmount = Mathf.LerpUnclamped(this.fillLineImg.fillAmount, target, 0.1f);
            yield return new WaitForSeconds(0.01f);
        }
    }
}
