/*
 * Runs the passport popup. Start takes the PASSPORT focus on Envirement and fills the labels and
 * ability icons from the selected avatar and player info. It also sets up one visa page per area,
 * shows only the first, and draws the ticket count. Prev and Next page through the visa list and
 * keep pageIndex and the "n/total" label in step. The duty-free buttons open the shop through
 * whichever menu controller sits on the HUDController object and store this popup in the shop's
 * passport field. On the first visit, a seven-step tutorial runs, each step registering the next
 * through tutorial.SetEvent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PassportController : MonoBehaviour {
    [SerializeField] private GemInfo geminfo;
    [SerializeField] private HeartInfo heartinfo;
    [SerializeField] private GameObject exitButton;

    [SerializeField] private UILabel label_balloonName;
    [SerializeField] private GameObject avatarObj;
    /// <summary>
    /// Index of the clip last played by AvatarRandomAnimation. Clip 0 is kept for the idle return,
    /// so the cycle runs over 1..Length-1.
    /// </summary>
    private int aniIndex = 0;

    [SerializeField] private GameObject on_ticket;        // 티켓이 남았을때 활성화
    [SerializeField] private GameObject off_ticket;       // 티켓이 없을때 활성화

    [SerializeField] private UILabel ticket_count;        //  티켓갯수
    [SerializeField] private UILabel starCount;
    [SerializeField] private UILabel score;
    [SerializeField] private UILabel missionScore;
    /// <summary>
    /// Icon slots for the selected avatar's abilities. Start shows the first ability.Count of them,
    /// so this list needs at least as many entries as the avatar has abilities.
    /// </summary>
    [SerializeField] private List<UnityEngine.GameObject> ability = new List<UnityEngine.GameObject>();

    /// <summary>
    /// Entry i belongs to area i, because Start locks it from GetArea(i). Start and the page
    /// buttons keep only the entry at pageIndex active. Start reads visa[0], so the list must not
    /// be empty.
    /// </summary>
    [SerializeField] private List<VisaItem> visa;               // 스템프
    [SerializeField] private UILabel label_page;
    [SerializeField] private GameObject dutyfree_parent;
    /// <summary>
    /// Mirror of the last count passed to SetTicket; it decides which ticket view is active.
    /// </summary>
    [SerializeField] private int ticketNum;
    /// <summary>
    /// Zero-based visible page. It stays within 0..visa.Count-1 because Prev and Next return early
    /// at the ends.
    /// </summary>
    private int pageIndex = 0;

    [SerializeField] private TutorialTextEditer tutorial;
    // Use this for initialization
    void Start() {
        // Update closes only while this is the top focus, and Close pops it, so this push must be
        // paired with that pop.
        Envirement.Instance.PushFocus(Envirement.Focus.PASSPORT);

        geminfo.Init();
        heartinfo.Init();

        // 입장시 캐릭터애니메이션
        Avatar select = Envirement.Instance.GetSelectAvatar();
        // Loads the avatar's animator controller from Resources by its path; the as-cast yields
        // null if the loaded asset is not a RuntimeAnimatorController.
        avatarObj.GetComponent<Animator>().runtimeAnimatorController = Resources.Load(select.animatorPath, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;

        label_balloonName.text = select.name;

        // Hide every slot first, so slots beyond the avatar's ability count stay off.
        for (int i = 0; i < ability.Count; i++) {
            ability[i].SetActive(false);
        }

        // With two abilities, slots 0 and 1 are shown and each gets that ability's sprite name;
        // the slots after them keep the hidden state set above.
        for (int i = 0; i < Envirement.Instance.GetSelectAvatar().ability.Count; i++) {
            ability[i].SetActive(true);
            ability[i].GetComponent<UISprite>().spriteName = select.ability[i].GetSpriteName();
        }
        // =============================


        score.text = Envirement.Instance.GetAllScore().ToString("0");
        // The "0" format string prints the number with no decimal places.
        missionScore.text = Envirement.Instance.playerInfo.missionScore.ToString("0");

        // A page is locked (Init(true)) exactly when its area is not open. This needs GetArea to
        // serve an area for every visa index.
        for (int i = 0; i < visa.Count; i++) {
            visa[i].Init(!Envirement.Instance.GetArea(i).isOpen);
        }

        // The popup always opens on page 1, matching pageIndex starting at 0.
        visa[0].gameObject.SetActive(true);
        for (int i = 1; i < visa.Count; i++) {
            visa[i].gameObject.SetActive(false);
        }

        // With five visa pages this reads "1/5".
        label_page.text = string.Format("1/{0}", visa.Count);
        // Mileage is shown with an "x" prefix, for example 12 becomes "x12".
        starCount.text = "x" + Envirement.Instance.playerInfo.mileage.ToString();

        // Goes through SetTicket so that the on/off ticket view matches the count from the start.
        SetTicket(Envirement.Instance.GetTicket());

        // TutorialPassport works as a seen flag: 0 means never shown. It is set to 1 before the
        // tutorial runs, so the tutorial appears on the first open only.
        if (Envirement.Instance.playerInfo.TutorialPassport == 0) {
            Envirement.Instance.playerInfo.TutorialPassport = 1;
            tutorial.gameObject.SetActive(true);
            // Starts the chain; each step sets its text and arrows and hands the next step's name
            // to the tutorial, until step 7 hides it.
            TutorialStep1();
        }
    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            // Escape closes only when the passport holds the top focus and the tutorial is hidden.
            // Back therefore does nothing mid-tutorial or while another panel has pushed its focus
            // above this one.
            if (Envirement.Instance.isFocus == Envirement.Focus.PASSPORT && !tutorial.gameObject.activeSelf) {
                Close();
            }
        }
    }

    // =======================================================
    public void SetTicket(int n) {
        // Zero and negative counts both select the off_ticket view; for example n = 0 shows "x0"
        // with off_ticket active.
        ticketNum = n;
        ticket_count.text = "x" + ticketNum.ToString();

        if (ticketNum <= 0) {
            off_ticket.SetActive(true);
            on_ticket.SetActive(false);
        }
        else {
            off_ticket.SetActive(false);
            on_ticket.SetActive(true);
        }
    }

    /// <summary>
    /// Steps through the clips in order, not at random. Each call plays the clip after aniIndex,
    /// wraps from the last clip back to 1, then starts the timer that returns to clip 0. With four
    /// clips, calls play 1, 2, 3, 1, 2 and so on.
    /// </summary>
    public void AvatarRandomAnimation() {
        Animator ani = avatarObj.GetComponent<Animator>();

        if (ani != null) {
            aniIndex++;
            if (aniIndex >= ani.runtimeAnimatorController.animationClips.Length) {
                // 인덱스 0 으로 시작할 시 마지막에 0번 이 실행되므로
                // 무조건 1로 초기화시킵니다.
                aniIndex = 1;
            }

            ani.Play(ani.runtimeAnimatorController.animationClips[aniIndex].name);
            // Each call starts its own one-second coroutine. Taps less than a second apart leave
            // several running, and each plays clip 0 when its own second ends.
            StartCoroutine("AvatarAnimationIdle");
        }
    }

    /// <summary>
    /// Waits one second of scaled time, then plays clip 0, the clip the cycle in
    /// AvatarRandomAnimation skips.
    /// </summary>
    IEnumerator AvatarAnimationIdle() {
        yield return new WaitForSeconds(1.0f);

        Animator ani = avatarObj.GetComponent<Animator>();
        if (ani != null) {
            if (aniIndex >= ani.runtimeAnimatorController.animationClips.Length) {
                aniIndex = 1;
            }

            ani.Play(ani.runtimeAnimatorController.animationClips[0].name);
        }
    }

    /// <summary>
    /// On the first page it returns with no click sound. Otherwise it steps back one page,
    /// activates only visa[pageIndex] and rewrites the label: from index 2 of five pages it moves
    /// to index 1 and shows "2/5".
    /// </summary>
    public void PrevVisaPage() {
        if (pageIndex <= 0)
            return;

        // The SFX controller is looked up by tag on every click rather than cached.
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
        pageIndex--;

        for (int i = 0; i < visa.Count; i++) {
            if(i == pageIndex)
                visa[i].gameObject.SetActive(true);
            else
                visa[i].gameObject.SetActive(false);
        }

        label_page.text = string.Format("{0}/{1}", pageIndex + 1, visa.Count);
    }

    /// <summary>
    /// Mirror of PrevVisaPage that stops on the last page. With five pages, index 4 is last and the
    /// label reads "5/5".
    /// </summary>
    public void NextVisaPage() {
        if (pageIndex >= visa.Count - 1)
            return;

        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);
        pageIndex++;

        for (int i = 0; i < visa.Count; i++) {
            if (i == pageIndex)
                visa[i].gameObject.SetActive(true);
            else
                visa[i].gameObject.SetActive(false);
        }

        label_page.text = string.Format("{0}/{1}", pageIndex + 1, visa.Count);
    }

    // 월드세이지연: 월드에서 면세점가져오기
    public void GoFreePassTicketShop() {
        // Asks the HUDController object's WorldMenuController, or else its MainMenuController, to
        // open the duty-free on the TICKET page.
        DutyFreeController d = null;

        // The world menu is checked first, so an object carrying both controllers uses the world
        // menu.
        if (GameObject.FindGameObjectWithTag("HUDController").GetComponent<WorldMenuController>() != null) {
            d = GameObject.FindGameObjectWithTag("HUDController").GetComponent<WorldMenuController>().DutyFree(DutyFreeController.Page.TICKET);
        }
        else if (GameObject.FindGameObjectWithTag("HUDController").GetComponent<MainMenuController>() != null) {
            d = GameObject.FindGameObjectWithTag("HUDController").GetComponent<MainMenuController>().DutyFree(DutyFreeController.Page.TICKET);
        }

        // The link is set only when one of the menus returned a shop controller; with neither menu
        // present nothing opens.
        if (d != null)
            d.passport = this;
    }

    /// <summary>
    /// Same lookup as GoFreePassTicketShop, but opens the duty-free on its MAIN page.
    /// </summary>
    public void GoDutiFree() {
        DutyFreeController d = null;

        if (GameObject.FindGameObjectWithTag("HUDController").GetComponent<WorldMenuController>() != null) {
            d = GameObject.FindGameObjectWithTag("HUDController").GetComponent<WorldMenuController>().DutyFree(DutyFreeController.Page.MAIN);
        }
        else if (GameObject.FindGameObjectWithTag("HUDController").GetComponent<MainMenuController>() != null) {
            d = GameObject.FindGameObjectWithTag("HUDController").GetComponent<MainMenuController>().DutyFree(DutyFreeController.Page.MAIN);
        }

        if (d != null) {
            d.passport = this;
        }
    }

    /// <summary>
    /// Re-reads mileage and ticket count from Envirement and redraws only those two; the other
    /// labels keep their Start values.
    /// </summary>
    public void DutySetTicket() {
        starCount.text = "x" + Envirement.Instance.playerInfo.mileage.ToString();
        SetTicket(Envirement.Instance.GetTicket());
    }

    // =======================================================
    public void CloseNoSound() {
        // Destroys the popup without popping the focus pushed in Start and without the cancel
        // sound, unlike Close.
        Destroy(this.gameObject);
    }

    public void Close() {
        // Pops the focus pushed in Start before the popup is destroyed.
        Envirement.Instance.PopFocus();
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_CANCEL);
        Destroy(this.gameObject);
    }

    public void SetExitButton(bool b)
    {
        exitButton.SetActive(b);
    }

    // =======================================================
    public void TutorialStep1() {
        // Text is picked by the Envirement.languege code. Any code not listed falls through to the
        // English else branch.
        if (Envirement.Instance.languege.Equals("kor")) {
            tutorial.label_text.text = "사용자의 모험정보를 관리하는 여권입니다.";
        }
        else if (Envirement.Instance.languege.Equals("jap")) {
            tutorial.label_text.text = "ユーザーの冒険情報を管理するパスポートです。";
        }
        else if (Envirement.Instance.languege.Equals("chisimp")) {
            tutorial.label_text.text = "这是与玩家冒险信息关联的护照。";
        }
        else if (Envirement.Instance.languege.Equals("chitrad")) {
            tutorial.label_text.text = "這是與玩家冒險資訊關聯的護照。";
        }
        else if (Envirement.Instance.languege == "frn") { //프랑스
            tutorial.label_text.text = "Ceci est un passeport avec les informations de l'aventure de l'utilisateur.";
        }
        else if (Envirement.Instance.languege == "ger") { //독일
            tutorial.label_text.text = "Dies ist ein Pass mit Abenteuer-Informationen des Benutzers.";
        }
        else if (Envirement.Instance.languege == "ital") { //이탈리아
            tutorial.label_text.text = "Questo è un passaporto con le informazioni sull’avventura dell'utente.";
        }
        else if (Envirement.Instance.languege == "por") { //포르투갈
            tutorial.label_text.text = "Este é um passaporte com a informação sobre as aventuras do usuário.";
        }
        else if (Envirement.Instance.languege == "span") { // 스페인
            tutorial.label_text.text = "Esto es un pasaporte con información del usuario.";
        }
        else if (Envirement.Instance.languege == "rus") { // 러시아
            tutorial.label_text.text = "Это паспорт с информацией о приключениях пользователя.";
        }
        else
        {
            tutorial.label_text.text = "This is a passport with the adventure information of the user.";
        }

        // Passes this object and the name "TutorialStep2" to the tutorial, chaining the steps by
        // method name.
        tutorial.SetEvent(this.gameObject, "TutorialStep2");
    }

    public void TutorialStep2() {
        // Points the info arrow at the character area; step 3 hides it again.
        tutorial.arrowInfo.SetActive(true);

        if (Envirement.Instance.languege.Equals("kor")) {
            tutorial.label_text.text = "사용자의 캐릭터 정보를 확인합니다.";
        }
        else if (Envirement.Instance.languege.Equals("jap")) {
            tutorial.label_text.text = "ユーザーのキャラクター情報を確認します。";
        }
        else if (Envirement.Instance.languege.Equals("chisimp")) {
            tutorial.label_text.text = "确认玩家的角色信息。";
        }
        else if (Envirement.Instance.languege.Equals("chitrad")) {
            tutorial.label_text.text = "確認玩家的角色資訊。";
        }
        else if (Envirement.Instance.languege == "frn") { //프랑스
            tutorial.label_text.text = "Ceci est pour vérifier les informations de personnage de l'utilisateur.";
        }
        else if (Envirement.Instance.languege == "ger") { //독일
            tutorial.label_text.text = "Dies ist zur Überprüfung der Spielfigur-Informationen des Benutzers.";
        }
        else if (Envirement.Instance.languege == "ital") { //이탈리아
            tutorial.label_text.text = "Questo è per controllare le informazioni sul personaggio dell'utente.";
        }
        else if (Envirement.Instance.languege == "por") { //포르투갈
            tutorial.label_text.text = "Usado para verificar as informações sobre os personagens do usuário.";
        }
        else if (Envirement.Instance.languege == "span") { // 스페인
            tutorial.label_text.text = "Esto está destinado a revisar la información sobre el carácter del usuario.";
        }
        else if (Envirement.Instance.languege == "rus") { // 러시아
            tutorial.label_text.text = "Здесь можно посмотреть информацию о персонаже пользователя.";
        }
        else
        {
            tutorial.label_text.text = "This is to check the character information of the user.";
        }

        tutorial.SetEvent(this.gameObject, "TutorialStep3");
    }

    public void TutorialStep3() {
        // Each step hides the previous arrow before showing its own, so only one arrow is visible
        // at a time.
        tutorial.arrowInfo.SetActive(false);
        tutorial.arrowScore.SetActive(true);

        if (Envirement.Instance.languege.Equals("kor")) {
            tutorial.label_text.text = "사용자의 점수를 확인할 수 있습니다.";
        }
        else if (Envirement.Instance.languege.Equals("jap")) {
            tutorial.label_text.text = "ユーザーの点数が確認できます。";
        }
        else if (Envirement.Instance.languege.Equals("chisimp")) {
            tutorial.label_text.text = "可以确认玩家的分数。";
        }
        else if (Envirement.Instance.languege.Equals("chitrad")) {
            tutorial.label_text.text = "可以確認玩家的分數。";
        }
        else if (Envirement.Instance.languege == "frn") { //프랑스
            tutorial.label_text.text = "Ceci est pour vérifier les points de l'utilisateur.";
        }
        else if (Envirement.Instance.languege == "ger") { //독일
            tutorial.label_text.text = "Dies ist zur Überprüfung der Punkte des Benutzers.";
        }
        else if (Envirement.Instance.languege == "ital") { //이탈리아
            tutorial.label_text.text = "Questo è per controllare i punti dell'utente.";
        }
        else if (Envirement.Instance.languege == "por") { //포르투갈
            tutorial.label_text.text = "Usado para verificar os pontos do usuário.";
        }
        else if (Envirement.Instance.languege == "span") { // 스페인
            tutorial.label_text.text = "Esto está destinado a revisar los puntos del usuario.";
        }
        else if (Envirement.Instance.languege == "rus") { // 러시아
            tutorial.label_text.text = "Здесь можно посмотреть очки пользователя.";
        }
        else
        {
            tutorial.label_text.text = "This is to check the points of the user.";
        }

        tutorial.SetEvent(this.gameObject, "TutorialStep4");
    }

    /// <summary>
    /// Steps 4 and 5 write to label_text2 because textbox2 replaces textbox here; step 6 switches
    /// back.
    /// </summary>
    public void TutorialStep4() {
        tutorial.arrowScore.SetActive(false);
        tutorial.arrowStar.SetActive(true);
        tutorial.textbox.SetActive(false);
        tutorial.textbox2.SetActive(true);

        if (Envirement.Instance.languege.Equals("kor")) {
            tutorial.label_text2.text = "사용자의 ‘스타마일리지’를 확인할 수 있습니다.";
        }
        else if (Envirement.Instance.languege.Equals("jap")) {
            tutorial.label_text2.text = "ユーザーの'スターマイレージ’が確認できます。";
        }
        else if (Envirement.Instance.languege.Equals("chisimp")) {
            tutorial.label_text2.text = "可以确认玩家的“星里程”。";
        }
        else if (Envirement.Instance.languege.Equals("chitrad")) {
            tutorial.label_text2.text = "可以確認玩家的“星里程”。";
        }
        else if (Envirement.Instance.languege == "frn") { //프랑스
            tutorial.label_text2.text = "Ceci est pour vérifier le «Star Kilométrage» de l'utilisateur.";
        }
        else if (Envirement.Instance.languege == "ger") { //독일
            tutorial.label_text2.text = "Dies ist zur Überprüfung der 'Stern-Fahrtleistung' des Benutzers.";
        }
        else if (Envirement.Instance.languege == "ital") { //이탈리아
            tutorial.label_text2.text = "Questo è per controllare il 'Chilometraggio Stellare' dell'utente.";
        }
        else if (Envirement.Instance.languege == "por") { //포르투갈
            tutorial.label_text2.text = "Usado para verificar a'Estrela da Quilometragem' do usuário.";
        }
        else if (Envirement.Instance.languege == "span") { // 스페인
            tutorial.label_text2.text = "Esto está destinado a revisar el \"Kilometraje Estrella\" del usuario.";
        }
        else if (Envirement.Instance.languege == "rus") { // 러시아
            tutorial.label_text2.text = "Здесь можно посмотреть 'Звездный пробег' пользователя.";
        }
		else
        {
            tutorial.label_text2.text = "This is to check the 'Star Mileage' of the user.";
        }

        tutorial.SetEvent(this.gameObject, "TutorialStep5");
    }

    public void TutorialStep5() {
        tutorial.arrowStar.SetActive(false);
        // Moves the arrow from the star mileage to the ticket count drawn by SetTicket.
        tutorial.arrowTicket.SetActive(true);

        if (Envirement.Instance.languege.Equals("kor")) {
            tutorial.label_text2.text = "보유중인 ‘프리패스티켓’의 정보입니다.\n면세점에서 구입이 가능합니다.";
        }
        else if (Envirement.Instance.languege.Equals("jap")) {
            tutorial.label_text2.text = "保有中の 'フリーパスチケット’の情報です。免税店で購入が可能です。";
        }
        else if (Envirement.Instance.languege.Equals("chisimp")) {
            tutorial.label_text2.text = "这是”免费通关卷“的信息。\n在免税店中可以起购买。";
        }
        else if (Envirement.Instance.languege.Equals("chitrad")) {
            tutorial.label_text2.text = "這是”免費通關卷“的資訊。\n在免稅店中可以起購買。";
        }
        else if (Envirement.Instance.languege == "frn") { //프랑스
            tutorial.label_text2.text = "Ceci est pour vérifier les informations de 'Billet de passage gratuit\" en possession. Vous pouvez l'acheter dans la boutique hors taxe.";
        }
        else if (Envirement.Instance.languege == "ger") { //독일
            tutorial.label_text2.text = "Dies ist zur Überprüfung der Informationen über das Passticket. Sie können es im Zollfreiladen kaufen.";
        }
        else if (Envirement.Instance.languege == "ital") { //이탈리아
            tutorial.label_text2.text = "Questo è per controllare le informazioni sul 'Biglietto Free Pass' in possesso. Puoi acquistarlo in Duty Free.";
        }
        else if (Envirement.Instance.languege == "por") { //포르투갈
            tutorial.label_text2.text = "Usado para verificar as informações sobre o \"Bilhete de Passe Livre\" do usuário. Você pode comprá-lo no Duty Free.";
        }
        else if (Envirement.Instance.languege == "span") { // 스페인
            tutorial.label_text2.text = "Esto está destinado a revisar la información del \"Boleto de Paso Gratis\" en posesión. Puedes comprarlo en la zona \"Libre de Impuestos\".";
        }
        else if (Envirement.Instance.languege == "rus") { // 러시아
            tutorial.label_text2.text = "Здесь можно посмотреть информацию об имеющихся 'Билетах для свободного прохода'. Их можно приобрести в магазине беспошлинной торговли.";
        }
        else
        {
            tutorial.label_text2.text = "This is to check the information of 'Free Pass Ticket' in possession. You can purchase it in the Duty Free.";
        }

        tutorial.SetEvent(this.gameObject, "TutorialStep6");
    }

    public void TutorialStep6() {
        // Shows the island arrow over the visa pages and restores the first text box for the last
        // message.
        tutorial.arrowTicket.SetActive(false);
        tutorial.arrowIsland.SetActive(true);

        tutorial.textbox.SetActive(true);
        tutorial.textbox2.SetActive(false);

        if (Envirement.Instance.languege.Equals("kor")) {
            tutorial.label_text.text = "모험지의 정보를 확인할 수 있습니다.";
        }
        else if (Envirement.Instance.languege.Equals("jap")) {
            tutorial.label_text.text = "冒険地の情報を確認することができます。";
        }
        else if (Envirement.Instance.languege.Equals("chisimp")) {
            tutorial.label_text.text = "可以确认冒险地的信息。";
        }
        else if (Envirement.Instance.languege.Equals("chitrad")) {
            tutorial.label_text.text = "可以確認冒險地的資訊。";
        }
        else if (Envirement.Instance.languege == "frn") { //프랑스
            tutorial.label_text.text = "Ceci est pour vérifier les informations de la région de l'aventure.";
        }
        else if (Envirement.Instance.languege == "ger") { //독일
            tutorial.label_text.text = "Dies ist zur Überprüfung der Informationen über den Abenteuerort.";
        }
        else if (Envirement.Instance.languege == "ital") { //이탈리아
            tutorial.label_text.text = "Questo è per controllare le informazioni sulla regione di avventura.";
        }
        else if (Envirement.Instance.languege == "por") { //포르투갈
            tutorial.label_text.text = "Usado para verificar as informações da região da aventura.";
        }
        else if (Envirement.Instance.languege == "span") { // 스페인
            tutorial.label_text.text = "Esto está destinado a revisar la información sobre la región de aventuras.";
        }
        else if (Envirement.Instance.languege == "rus") { // 러시아
            tutorial.label_text.text = "Здесь можно посмотреть информацию о регионе приключений.";
        }
        else
        {
            tutorial.label_text.text = "This is to check the information of adventure region.";
        }

        tutorial.SetEvent(this.gameObject, "TutorialStep7");
    }

    public void TutorialStep7() {
        // Hiding the tutorial object re-enables Escape, since Update checks
        // tutorial.gameObject.activeSelf.
        tutorial.gameObject.SetActive(false);
    }
}
