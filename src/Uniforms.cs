/*
 * Holds the shooter and keeper materials and swaps the player's and opponent's uniform textures
 * between them when the roles change.
 */
using UnityEngine;

[System.Serializable]
public class Uniforms {

    private Renderer keeperRenderer;
    private Renderer shooterRenderer;
    
    public Material shooterMat;
    public Material keeperMat;
    
    public Texture2D playerTexture;
    public Texture2D opponentTexture;

    public Material resultsMat;

    /// <summary>
    /// Init must run before either swap so both textures are set; it leaves the player-shoots
    /// arrangement, the same one SwapForPlayerShooter applies.
    /// </summary>
    public void Init(MatchInfo matchInfo) {
        opponentTexture = matchInfo.opponent.GetUniformTexture();
        playerTexture = matchInfo.player.GetUniformTexture();

        shooterMat.mainTexture = playerTexture;
        keeperMat.mainTexture = opponentTexture;
    }

    public void SwapForPlayerShooter() {
        shooterMat.mainTexture = playerTexture;
        keeperMat.mainTexture = opponentTexture;
    }

    public void SwapForOpponentShooter() {
        shooterMat.mainTexture = opponentTexture;
        keeperMat.mainTexture = playerTexture;
    }
}
