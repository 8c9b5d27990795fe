/*
 * A paged flag grid for choosing a nation, with five pages of 16 nations shown through the fixed
 * nationPicks slots. Turning a page fades the slots out for 0.15 s with colliders off, repaints
 * them for the new page, fades them in and turns colliders back on; isChangingPage blocks further
 * turns until then. The current page's indicator is shown at double scale. Player and opponent
 * indices are global nation numbers, and their markers sit over the matching slot when that nation
 * is on the current page.
 */
using UnityEngine;

public class NationPickPages : MonoBehaviour {

    public NationPickPane control;

    private int totalPages = 5;
    private int nationsPerPage = 16;
    private int currentPage = 0;

    public GameObject agreePopup;

    public Transform[] pageDisplayIndicators;
    //used to restore indicators after 
    private Vector3 indicatorInitialSize;
    /// <summary>
    /// Multiplies the current page indicator's normal scale to mark it.
    /// </summary>
    private float indicatorResizeAmount = 2.0f;

    public NationPicker[] nationPicks;

    public NationPickIndicator playerNationIndicator;
    public NationPickIndicator opponentNationIndicator;

    public int playerNationIndex = -1;
    public int opponentNationIndex = -1;

    /// <summary>
    /// Starts true, so paging is blocked until LoadedPage runs or TogglePaneChange(false) is
    /// called.
    /// </summary>
    private bool isChangingPage = true;

    private void Awake() {
        // The page-0 indicator's unscaled size is used as the normal size for every indicator.
        this.indicatorInitialSize = this.pageDisplayIndicators[this.currentPage].localScale;
        this.pageDisplayIndicators[this.currentPage].localScale *= this.indicatorResizeAmount;
    }

    public void Reset() {
        // −1 means no nation; it falls outside every page range, so both markers reset.
        this.playerNationIndex = this.opponentNationIndex = -1;
        this.SetIndicators();
    }

    public void TogglePaneChange(bool option) {
        this.isChangingPage = option;
    }

    public void ResetCurrentPage() {
        this.pageDisplayIndicators[this.currentPage].localScale = this.indicatorInitialSize;
        this.currentPage = 0;
        // Restores the old indicator before moving to page 0 and enlarging it.
        this.pageDisplayIndicators[this.currentPage].localScale *= this.indicatorResizeAmount;
    }

    public void PageUp() {
        if (!isChangingPage) {
            this.SetPlayerIndicator();
            this.pageDisplayIndicators[this.currentPage].localScale = this.indicatorInitialSize;
            // Paging wraps: going up from page 4 leads to page 0.
            if (this.currentPage < totalPages - 1) {
                this.currentPage++;
            } else {
                this.currentPage = 0;
            }
            this.UnloadPage();
        }
    }

    public void PageDown() {
        if (!isChangingPage) {
            this.SetPlayerIndicator();
            this.pageDisplayIndicators[this.currentPage].localScale = this.indicatorInitialSize;
            if (this.currentPage > 0) {
                this.currentPage--;
            } else {
                // Going down from page 0 wraps to page 4.
                this.currentPage = totalPages - 1;
            }
            this.UnloadPage();
        }
    }

    private void UnloadPage() {
        this.isChangingPage = true;
        foreach (var nationPick in nationPicks) {
            nationPick.collider.enabled = false;
            iTween.FadeTo(nationPick.gameObject, 0.0f, 0.15f);
        }
        // Waits the same 0.15 s as the fade before repainting.
        this.Invoke("UnloadedPage", 0.15f);
    }

    private void UnloadedPage() {
        this.PaintForCurrentPage();
        this.LoadPage();
    }

    public void PaintForCurrentPage() {
        // Slot i shows nation offset + i. On page 2, slot 3 shows nation 35.
        int offset = this.currentPage * nationsPerPage;

        for (int i = 0; i < this.nationPicks.Length; i++) {

            // Stops any running fade on the slot before it is repainted.
            iTween.Stop(this.nationPicks[i].gameObject);

            this.nationPicks[i].Paint(offset + i);
        }
        this.SetIndicators();
    }

    private void LoadPage() {
        this.pageDisplayIndicators[this.currentPage].localScale *= this.indicatorResizeAmount;

        foreach (var nationPick in nationPicks) {
            iTween.FadeTo(nationPick.gameObject, 1.0f, 0.15f);
        }
        this.Invoke("LoadedPage", 0.15f);
    }

    private void LoadedPage() {
        this.isChangingPage = false;
        foreach (var nationPick in nationPicks) {
            nationPick.collider.enabled = true;
        }
    }

    public void SetNation(NationPicker nationPicker) {
        this.playerNationIndex = nationPicker.nationNum;
        // Choosing a nation other than the current one while a championship exists opens the agree
        // popup instead of applying the choice.
        if (Global.PlayerNationNum != this.playerNationIndex && Global.championship != null)
            this.agreePopup.SetActive(true);
        else {
            this.control.NationPicked(this.playerNationIndex);
            this.SetPlayerIndicator();
        }
    }

    private void ConfirmNationPick() {
        // Confirming discards the championship both in memory and in storage before applying the
        // new nation.
        Global.championship = null;
        ChampionshipInfo.Clear();
        this.control.NationPicked(this.playerNationIndex);
        this.SetPlayerIndicator();
        this.agreePopup.SetActive(false);
    }

    private void DenyNationPick() {
        // Denying puts the index back to the current player nation and applies nothing.
        this.playerNationIndex = Global.PlayerNationNum;
        this.agreePopup.SetActive(false);
    }

    public void SetPlayerNation(int newPlayerNation) {
        this.playerNationIndex = newPlayerNation;
        this.SetPlayerIndicator();
    }

    public void SetOpponentNation(int newOpponentNation) {
        this.opponentNationIndex = newOpponentNation;
        this.SetOpponentIndicator();
    }

    private void SetIndicators() {
        this.SetPlayerIndicator();
        this.SetOpponentIndicator();
    }

    private void SetPlayerIndicator() {
        int offset = this.currentPage * nationsPerPage;

        // Places the marker only if the nation is on this page. For nation 35 on page 2, the range
        // is 32–47 and the marker goes over slot 3.
        if (playerNationIndex >= offset && playerNationIndex < offset + nationsPerPage) {
            var index = playerNationIndex - offset;

            playerNationIndicator.SetPosition(nationPicks[index].transform.position);
        } else {
            this.playerNationIndicator.Reset();
        }
    }

    private void SetOpponentIndicator() {
        int offset = this.currentPage * nationsPerPage;

        if (opponentNationIndex >= offset && opponentNationIndex < offset + nationsPerPage) {
            var index = opponentNationIndex - offset;

            opponentNationIndicator.SetPosition(nationPicks[index].transform.position);
        } else {
            this.opponentNationIndicator.Reset();
        }
    }

    public void RefreshCurrentPage() {
        foreach (var indicator in this.pageDisplayIndicators) {
            // Restores every indicator first, since the page about to be shown may differ from the
            // enlarged one.
            indicator.localScale = this.indicatorInitialSize;
        }

        // Both operands are ints, so the division already floors. Nation 35 gives page 2. Slots
        // are not repainted here.
        this.currentPage = Mathf.FloorToInt(Global.PlayerNationNum / this.nationsPerPage);
        this.LoadPage();
    }
}
