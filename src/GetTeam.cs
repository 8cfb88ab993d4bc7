/*
 * Holds four parallel sets of 32 sprites per team slot (logo, name, face and banner), assigned in
 * the Unity Inspector, and hands one back by slot number. Each getter builds a field name from a
 * fixed prefix and the caller's number string, then reads that public field through reflection.
 * The field names themselves therefore act as the lookup table and must keep the
 * prefix-plus-number pattern.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetTeam : MonoBehaviour {


    /// <summary>
    /// Slot numbers run from 1 to 32, with no zero and no padding, and the same number picks
    /// matching entries in the logo, name, face and banner sets.
    /// </summary>
    public Sprite logo1;
    public Sprite logo2;
    public Sprite logo3;
    public Sprite logo4;
    public Sprite logo5;
    public Sprite logo6;
    public Sprite logo7;
    public Sprite logo8;
    public Sprite logo9;
    public Sprite logo10;
    public Sprite logo11;
    public Sprite logo12;
    public Sprite logo13;
    public Sprite logo14;
    public Sprite logo15;
    public Sprite logo16;
    public Sprite logo17;
    public Sprite logo18;
    public Sprite logo19;
    public Sprite logo20;
    public Sprite logo21;
    public Sprite logo22;
    public Sprite logo23;
    public Sprite logo24;
    public Sprite logo25;
    public Sprite logo26;
    public Sprite logo27;
    public Sprite logo28;
    public Sprite logo29;
    public Sprite logo30;
    public Sprite logo31;
    public Sprite logo32;

    public Sprite name1;
    public Sprite name2;
    public Sprite name3;
    public Sprite name4;
    public Sprite name5;
    public Sprite name6;
    public Sprite name7;
    public Sprite name8;
    public Sprite name9;
    public Sprite name10;
    public Sprite name11;
    public Sprite name12;
    public Sprite name13;
    public Sprite name14;
    public Sprite name15;
    public Sprite name16;
    public Sprite name17;
    public Sprite name18;
    public Sprite name19;
    public Sprite name20;
    public Sprite name21;
    public Sprite name22;
    public Sprite name23;
    public Sprite name24;
    public Sprite name25;
    public Sprite name26;
    public Sprite name27;
    public Sprite name28;
    public Sprite name29;
    public Sprite name30;
    public Sprite name31;
    public Sprite name32;

    public Sprite face1;
    public Sprite face2;
    public Sprite face3;
    public Sprite face4;
    public Sprite face5;
    public Sprite face6;
    public Sprite face7;
    public Sprite face8;
    public Sprite face9;
    public Sprite face10;
    public Sprite face11;
    public Sprite face12;
    public Sprite face13;
    public Sprite face14;
    public Sprite face15;
    public Sprite face16;
    public Sprite face17;
    public Sprite face18;
    public Sprite face19;
    public Sprite face20;
    public Sprite face21;
    public Sprite face22;
    public Sprite face23;
    public Sprite face24;
    public Sprite face25;
    public Sprite face26;
    public Sprite face27;
    public Sprite face28;
    public Sprite face29;
    public Sprite face30;
    public Sprite face31;
    public Sprite face32;

    public Sprite banner1;
    public Sprite banner2;
    public Sprite banner3;
    public Sprite banner4;
    public Sprite banner5;
    public Sprite banner6;
    public Sprite banner7;
    public Sprite banner8;
    public Sprite banner9;
    public Sprite banner10;
    public Sprite banner11;
    public Sprite banner12;
    public Sprite banner13;
    public Sprite banner14;
    public Sprite banner15;
    public Sprite banner16;
    public Sprite banner17;
    public Sprite banner18;
    public Sprite banner19;
    public Sprite banner20;
    public Sprite banner21;
    public Sprite banner22;
    public Sprite banner23;
    public Sprite banner24;
    public Sprite banner25;
    public Sprite banner26;
    public Sprite banner27;
    public Sprite banner28;
    public Sprite banner29;
    public Sprite banner30;
    public Sprite banner31;
    public Sprite banner32;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Appends num exactly as given, so getLogo("7") reads logo7. Strings like "07", "0" or "33"
    /// match no field, so GetField returns null and GetValue then throws a NullReferenceException.
    /// </summary>
    public Sprite getLogo(string num)
    {
        // GetField with no binding flags finds only public fields, so making a slot field private
        // or renaming it breaks this lookup with no compile error.
        return (Sprite)this.GetType().GetField("logo" + num).GetValue(this);
    }

    /// <summary>
    /// Same reflective lookup as getLogo, using the name prefix and the same 1 to 32 slot rule.
    /// </summary>
    public Sprite getName(string num)
    {
        return (Sprite)this.GetType().GetField("name" + num).GetValue(this);
    }

    /// <summary>
    /// Same reflective lookup as getLogo, using the face prefix. The cast to Sprite holds because
    /// every face field is declared as Sprite.
    /// </summary>
    public Sprite getFace(string num)
    {
        return (Sprite)this.GetType().GetField("face" + num).GetValue(this);
    }

    public Sprite getBanner(string num)
    {
        // Banner lookup, which returns whatever Sprite the Inspector assigned to that field.
        return (Sprite)this.GetType().GetField("banner" + num).GetValue(this);
    }

}
