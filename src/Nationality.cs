/*
 * Describes a selectable national team: its index, display names, resource names for flag and
 * uniform textures, and a display rotation. It loads those textures from Resources, and a missing
 * uniform falls back to a stock texture with a warning. SingleUniformNationality always uses the
 * home uniform. Nations.GetNations builds the table of 65 teams, each with num equal to its array
 * position. The championship save code stores nations by num and reads them back by index, so that
 * match between num and position must hold.
 */
using UnityEngine;

public class Nationality {
    /// <summary>
    /// The parameterless constructor sets -1. SingleUniformNationality's constructor runs that
    /// constructor first and then overwrites num.
    /// </summary>
    public int num;

    /// <summary>
    /// May contain a line break for two-line display; GetShareNationName turns it into a space.
    /// </summary>
    public string name;
    public string shortName;
    public string flagTextureName;
    public string uniformTextureName;

    public float displayRotation;
    public enum Variant {
        Home,
        Away
    }
    /// <summary>
    /// Defaults to Home, the enum's first value, and selects the texture in GetUniformTexture.
    /// </summary>
    public Variant uniformVariant;



    public Nationality()
    {
        num = -1;
    }

    public Nationality(int num, string name, string shortName, string flagTextureName, string uniformTextureName, float displayRotation) {
        this.num = num;
        this.name = name;
        this.shortName = shortName;
        this.flagTextureName = flagTextureName;
        this.uniformTextureName = uniformTextureName;
        this.displayRotation = displayRotation;
       
    }

    /// <summary>
    /// Overridable: this class answers true and SingleUniformNationality answers false.
    /// </summary>
    public virtual bool hasAlternateUniforms
    {
        get { return true; }
    }

    public Texture2D GetFlagTexture() {
        // The path is relative to a Resources folder and has no extension. The as cast gives null
        // when nothing loads, and flags have no fallback texture.
        return Resources.Load("Textures/Flags/" + flagTextureName) as Texture2D;
    }

    public virtual Texture2D GetUniformTexture() {
        // The default branch runs only for a value outside the enum, such as a cast integer.
        switch (uniformVariant) {
            case Variant.Home:
                return GetUniformHomeTexture();
            case Variant.Away:
                return GetUniformAwayTexture();
            default:
                return GetBackupTexture();
        }
    }

    public Texture2D GetUniformAwayTexture() {
        // Adds the _away suffix to the uniform name; if nothing loads, the backup texture is used.
        Texture2D texture = Resources.Load("Textures/Uniforms/" + uniformTextureName + "_away") as Texture2D;
        return texture == null ? GetBackupTexture() : texture;
    }

    public Texture2D GetUniformHomeTexture() {
        Texture2D texture = Resources.Load("Textures/Uniforms/" + uniformTextureName + "_home") as Texture2D;
        return texture == null ? GetBackupTexture() : texture;
    }


    /// <summary>
    /// Shared fallback for every uniform lookup; the warning names the team by shortName.
    /// </summary>
    protected Texture2D GetBackupTexture()
    {
        Debug.LogWarning("[Nationality] Texture not found:" + shortName);
        return Resources.Load("Textures/OtherUniforms/keeper_gloves") as Texture2D;
    }

    public string GetShareNationName()
    {
        // For example, "Czech\nRepublic" becomes "Czech Republic".
        return name.Replace("\n", " ");
    }

    public override string ToString() {
        // For example, entry 1 prints as "1 -> Poland [poland] (poland)".
        return num + " -> " + name + " [" + shortName + "] (" + flagTextureName + ")";
    }
}

/// <summary>
/// A team with only one uniform, whatever uniformVariant says.
/// </summary>
public class SingleUniformNationality : Nationality
{

    /// <summary>
    /// The base parameterless constructor runs first, then every field it set is overwritten here.
    /// </summary>
    public SingleUniformNationality(int num, string name, string shortName, string flagTextureName, string uniformTextureName, float displayRotation)
    {
        this.num = num;
        this.name = name;
        this.shortName = shortName;
        this.flagTextureName = flagTextureName;
        this.uniformTextureName = uniformTextureName;
        this.displayRotation = displayRotation;
    }
    public override bool hasAlternateUniforms
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Ignores uniformVariant and always tries the _home texture, falling back to the backup
    /// texture.
    /// </summary>
    public override Texture2D GetUniformTexture()
    {
        Texture2D texture = Resources.Load("Textures/Uniforms/" + uniformTextureName + "_home") as Texture2D;
        return texture == null ? GetBackupTexture() : texture;
    }
}

public class Nations
{
    /// <summary>
    /// Must equal the length of the array GetNations returns, so the two change together.
    /// </summary>
    public static readonly int count = 65;
    /// <summary>
    /// Builds new objects on every call. Because Nationality equality compares references, entries
    /// from separate calls never compare equal.
    /// </summary>
    public static Nationality[] GetNations() {
        // Each entry's num matches its position, which num-based saves and lookups expect; a new
        // team goes at the end with the next num.
        return new Nationality[] {
				/*0*/new SingleUniformNationality (0, "USA", "usa", "america", "usa", 170),
				/*1*/new SingleUniformNationality (1, "Poland", "poland", "poland", "polska", 36),
				/*2*/new SingleUniformNationality (2, "Ukraine", "ukraine", "uk", "ukraina", 36),
				/*3*/new SingleUniformNationality (3, "Spain", "spain", "spain", "hiszpania", 140),
				/*4*/new SingleUniformNationality (4, "Germany", "germany", "germany", "niemcy", 36),
				/*5*/new SingleUniformNationality (5, "Italy", "italy", "italy", "wlochy", 300),
				/*6*/new SingleUniformNationality (6, "England", "england", "england", "anglia", 120),
				/*7*/new SingleUniformNationality (7, "Russia", "russia", "russia", "rosja", 120),
				/*8*/new SingleUniformNationality (8, "Croatia", "croatia", "hroatia", "chorwacja", 0),
				/*9*/new SingleUniformNationality (9, "Greece", "greece", "greece", "grecja", 180),
				/*10*/new SingleUniformNationality (10, "Portugal", "portugal", "portugal", "portugalia", 340),
				/*11*/new SingleUniformNationality (11, "Sweden", "sweden", "sweden", "szwecja", 340),
				/*12*/new SingleUniformNationality (12, "Denmark", "denmark", "denmark", "dania", 340),
				/*13*/new SingleUniformNationality (13, "France", "france", "france", "francja", 300),
				/*14*/new SingleUniformNationality (14, "Czech\nRepublic", "czech rep.", "czechrepublic", "czechy", 340),
				/*15*/new SingleUniformNationality (15, "Ireland", "ireland", "ireland", "irlandia", 300),
				/*16*/new SingleUniformNationality (16, "Albania", "albania", "albania", "albania", 120),
				/*17*/new SingleUniformNationality (17, "Andorra", "andorra", "andorra", "andora", 120),
				/*18*/new SingleUniformNationality (18, "Argentina", "argentina", "argentina", "argentyna", 120),
				/*19*/new SingleUniformNationality (19, "Armenia", "armenia", "armenia", "armenia", 120),
				/*20*/new SingleUniformNationality (20, "Austria", "austria", "austria", "austria", 120),
				/*21*/new SingleUniformNationality (21, "Azerbaijan", "azerbaijan", "azerbaijan", "azerbejdzan", 120),
				/*22*/new SingleUniformNationality (22, "Belarus", "belarus", "belarus", "bialorus", 120),
				/*23*/new SingleUniformNationality (23, "Belgium", "belgium", "belgium", "belgia", 300),
				/*24*/new SingleUniformNationality (24, "Bolivia", "bolivia", "bolivia", "bolivia", 120),
				/*25*/new SingleUniformNationality (25, "Bosnia and\nHerzegovina", "bosnia and h.", "bosniaandherzegovina", "bosnia_i_hercegowina", 120),
				/*26*/new SingleUniformNationality (26, "Brazil", "brazil", "brasil", "brazylia", 120),
				/*27*/new SingleUniformNationality (27, "Bulgaria", "bulgaria", "bulgaria", "bulgaria", 120),
				/*28*/new SingleUniformNationality (28, "Chile", "chile", "chile", "chile", 120),
				/*29*/new SingleUniformNationality (29, "Columbia", "columbia", "columbia", "kolumbia", 120),
				/*30*/new SingleUniformNationality (30, "Cyprus", "cyprus", "cyprus", "cypr", 120),
				/*31*/new SingleUniformNationality (31, "Ecuador", "ecuador", "ecuador", "ekwador", 120),
				/*32*/new SingleUniformNationality (32, "Estonia", "estonia", "estonia", "estonia", 120),
				/*33*/new SingleUniformNationality (33, "Faroe\nIslands", "faroe islands", "faroeislands", "wyspy_owcze", 120),
				/*34*/new SingleUniformNationality (34, "Finland", "finland", "finland", "finlandia", 300),
				/*35*/new SingleUniformNationality (35, "Georgia", "georgia", "georgia", "gruzja", 120),
				/*36*/new SingleUniformNationality (36, "Gibraltar", "gibraltar", "gibraltar", "gibraltar", 120),
				/*37*/new SingleUniformNationality (37, "Iceland", "iceland", "iceland", "islandia", 120),
				/*38*/new SingleUniformNationality (38, "Israel", "israel", "izrael", "izrael", 120),
				/*39*/new SingleUniformNationality (39, "Kazakhstan", "kazakhstan", "kazakhstan", "kazachstan", 120),
				/*40*/new SingleUniformNationality (40, "Latvia", "latvia", "latvia", "lotwa", 120),
				/*41*/new SingleUniformNationality (41, "Liechtenstein", "liechtenstein", "lichtenstein", "liechtenstein", 120),
				/*42*/new SingleUniformNationality (42, "Lithuania", "lithuania", "lithuania", "litwa", 120),
				/*43*/new SingleUniformNationality (43, "Luxemburg", "luxemburg", "luxemburg", "luksemburg", 120),
				/*44*/new SingleUniformNationality (44, "Macedonia", "macedonia", "macedonia", "macedonia", 120),
				/*45*/new SingleUniformNationality (45, "Malta", "malta", "malta", "malta", 120),
				/*46*/new SingleUniformNationality (46, "Moldova", "moldova.", "moldova", "moldawia", 120),
				/*47*/new SingleUniformNationality (47, "Montenegro", "montenegro", "montenegro", "czarnogora", 120),
				/*48*/new SingleUniformNationality (48, "Northern\nIreland", "n ireland", "northernireland", "irlandia_polnocna", 120),
				/*49*/new SingleUniformNationality (49, "Norway", "norway", "norway", "norwegia", 120),
				/*50*/new SingleUniformNationality (50, "Paraguay", "paraguay", "paraquay", "paragwaj", 120),
				/*51*/new SingleUniformNationality (51, "Peru", "peru", "peru", "peru", 120),
				/*52*/new SingleUniformNationality (52, "Romania", "romania", "romania", "rumunia", 120),
				/*53*/new SingleUniformNationality (53, "San Marino", "san marino", "sanmarino", "sanmarino", 120),
				/*54*/new SingleUniformNationality (54, "Scotland", "scotland", "scotland", "szkocja", 120),
				/*55*/new SingleUniformNationality (55, "Serbia", "serbia", "serbia", "serbia", 120),
				/*56*/new SingleUniformNationality (56, "Slovakia", "slovakia", "slovakia", "slowacja", 120),
				/*57*/new SingleUniformNationality (57, "Slovenia", "slovenia", "slovenia", "slowenia", 120),
				/*58*/new SingleUniformNationality (58, "Switzerland", "switzerland", "switzerland", "szwajcaria", 120),
				/*59*/new SingleUniformNationality (59, "Turkey", "turkey", "turkey", "turcja", 120),
				/*60*/new SingleUniformNationality (60, "Uruguay", "uruguay", "uruguay", "urugwaj", 290),
				/*61*/new SingleUniformNationality (61, "Venezuela", "venezuela", "venezuela", "wenezuela", 120),
				/*62*/new SingleUniformNationality (62, "Wales", "wales", "wales", "walia", 120),
				/*63*/new SingleUniformNationality (63, "Hungary", "hungary", "hungary", "wegry", 120),
				/*64*/new SingleUniformNationality (64, "Netherlands", "netherlands", "netherland", "holandia", 36)
			};
    }
}
