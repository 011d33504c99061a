/*
 * Handles the confirm tap on a store entry. It plays the click-OK sound, then, only for
 * duty-category items, matches info.key against a fixed list of bundle keys. Each bundle runs one
 * eligibility test against shared state on the Envirement singleton: either playerInfo's maxAir
 * and maxWater, or the isBuy flag of one avatar record. A failing test spawns a refusal popup
 * under the popup field. Otherwise Buy() is called, and only a true result spawns a priced
 * confirmation popup wired back to this GameObject's BuyFinish. All popup text is chosen by
 * comparing Envirement.Instance.languege against ten codes, with English for anything else.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class StoreItem : MonoBehaviour
{
	/// <summary>
	/// Returns void and reports every outcome through a spawned popup or not at all. Each key
	/// branch ends in one of three results: a refusal popup, a confirmation popup when Buy()
	/// returns true, or nothing when Buy() returns false. So one tap creates at most one popup. An
	/// item outside the duty category, or whose key matches no branch, gets only the click sound.
	/// </summary>
	public void BuyOkEvent2 ()
	{
		// The sound plays before any check, so every confirm tap is audible whether the purchase
		// is refused, confirmed or silently dropped. FindGameObjectWithTag searches the scene on
		// every call and returns null when no object carries the SFX tag. In that case
		// GetComponent throws and none of the eligibility logic below runs, so the scene must hold
		// a tagged object that has an SFXController.
		GameObject.FindGameObjectWithTag ("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0f);
		
		// Only duty items reach the bundle logic. The branches inside form a plain else-if chain
		// over info.key, tested top to bottom with case-sensitive string Equals, so a key of
		// RookiePack would match nothing. info.key must be non-null here, because Equals is called
		// on it.
		if(info.category == StoreItemInfo.Category.CATEGORY_DUTY)
		{
			// Rookie bundle, the first of four tiered bundles guarded by stats instead of
			// ownership. These four refuse a player whose stats have already reached the tier,
			// while the character bundles further down refuse on a prior purchase flag.
			if(info.key.Equals("rookiepack"))
			{				
				// Both limits must be met for a refusal, because of the &&. Example: maxAir 110
				// with maxWater 6 is refused; maxAir 150 with maxWater 5 fails the second test, so
				// control moves on to Buy(). The comparisons are inclusive, so a value of exactly
				// 110 already counts as reaching the limit.
				if(Envirement.Instance.playerInfo.maxAir >= 110 && Envirement.Instance.playerInfo.maxWater >= 6)
				{
				    // The refusal popup is built from the same prefab as the confirmation popup.
				    // Resources.Load resolves the path inside a Resources folder and gives null
				    // when nothing is there. Instantiate then fails, and the player gets only the
				    // click sound.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Assigning transform.parent keeps the object's world position, rotation and
				    // scale, so Unity rewrites localScale to compensate for the parent's scale.
				    // The next line is what makes the popup take on the parent's scale instead.
				    buyerror.transform.parent = popup.transform;
				    // Example: a fresh copy at world scale 1, parented under a transform whose
				    // world scale is 0.5, is left with localScale 2 by the line above. Setting it
				    // back to 1 here gives a world scale of 0.5 like its parent. Doing this before
				    // parenting would be undone, so the order of the two lines matters.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
				    // Language codes are compared with ==, which for strings is ordinal and
				    // case-sensitive. Only the exact codes kor, jap, chitrad, chisimp, frn, ger,
				    // ital, por, span and rus get their own text. Anything else, including null or
				    // Kor with a capital letter, takes the final English branch.
				    if(Envirement.Instance.languege == "kor"){		
						// Shape of a refusal call: an empty first argument where confirmations
						// pass the price, an empty second argument, the shared icon name
						// icon_popup_package, the message, the title, another empty string, and
						// true last. Every refusal in this method passes true there and every
						// confirmation passes false, so new branches should keep that pairing.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "사용자와 상품의 조건이 맞지 않아\n구입이 불가합니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal. Each language branch changes only the message and the
						// title. The empty price, the icon name and the trailing true stay fixed,
						// so any change to the shape of the call must be repeated in all eleven
						// branches of every refusal ladder.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "ユーザーと商品の条件が合わないため購入できません。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese. chitrad and chisimp are separate codes with
						// separate texts. A device set to one never reaches the other's branch,
						// and a code such as plain chi matches neither and falls through to
						// English.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "對不起！玩家和商品的條件不符，\n不能購買。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal. Its message has an embedded newline in the
						// same place as the traditional Chinese and Korean texts, so these three
						// show the refusal on two lines.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "对不起！玩家和商品的条件不符，\n不能购买。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal. The European-language messages contain no embedded
						// newline, so any line breaks they get come from the popup's own text
						// handling and not from this call.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous ne pouvez pas acheter l'article, dont les conditions de l'Utilisateur et de l'Article sont incompatibles.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal with the title Nicht verfügbar. The title is a separate
						// argument from the message, so it can be reworded without touching the
						// longer text.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Es ist unmöglich, einen Gegenstand als Benutzter zu kaufen, und Gegenstand-Bedingungen sind unvereinbar.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal. Every test re-reads languege from the singleton at tap
						// time and nothing here caches it, so a language change made in settings
						// shows up on the very next confirm.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Non è possibile acquistare articoli, perché come le condizioni Utente e Articolo sono incompatibili.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal. por is matched exactly, so a code such as pt would
						// not reach this branch and would get the English text.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você não pode comprar o item porque usuário e condições de itens são incompatíveis.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal, chosen by the exact code span.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "No se puede comprar la unidad, porque las condiciones del usuario y de la unidad son incompatibles.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal, the last named language before the English fallback.
						// Its Cyrillic literals, like the Asian ones above, depend on the source
						// file staying in an encoding that keeps these characters.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Невозможно приобрести предмет в статусе Пользователя и условия предмета несовместимы.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// Fallback for any languege value not listed above. To add a language,
						// insert an else-if before this else in each refusal and confirmation
						// ladder; otherwise that language shows this English text.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Cannot purchase item as User and Item conditions are incompatible.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Reached only when the stat check did not refuse and Buy() returned true.
                    // Because of the else-if, Buy() is never called for a player who was refused.
                    // When Buy() returns false, no popup is created and the tap ends with only the
                    // click sound.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // popup must reference a live object at tap time. If it is null, reading
                    // popup.transform throws here, after the prefab copy already exists, and the
                    // copy is left at the scene root.
                    buy.transform.parent = popup.transform;
                    // The same scale reset as on the refusal path, and for the same reason: it
                    // undoes the compensation that the parent assignment applied to keep the world
                    // scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Shape of a confirmation call: the first argument is info.money converted
					// with ToString, so a price of 300 reaches the popup as the text 300. The
					// second argument stays empty and the trailing flag is false.
					if(Envirement.Instance.languege == "kor"){
						// The bundle name is written out literally in both the question and the
						// title, not read from info. A renamed bundle needs every language branch
						// below edited by hand.
						buy.GetComponent<PopupController>().Init(info.money.ToString(),string.Empty, "icon_popup_package", 
				                                   "‘루키 패키지’를\n구입 하시겠습니까?",  
				                                   "루키패키지", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation on a single source line. Apart from the price it
						// mirrors the refusal call, with false instead of true at the end.
						buy.GetComponent<PopupController>().Init(info.money.ToString(),string.Empty, "icon_popup_package", "‘ルーキーパッケージ’を\n購入しますか?",  "ルーキーパッケージ", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// The Chinese confirmations put the bundle's name in Latin letters inside
						// the question, while the title argument holds a separate Chinese string,
						// so within one call the two texts do not repeat each other.
						buy.GetComponent<PopupController>().Init(info.money.ToString(),string.Empty, "icon_popup_package","確定購買\n'RookiePackage'嗎？", 
				                            "新玩家包", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						buy.GetComponent<PopupController>().Init(info.money.ToString(),string.Empty, "icon_popup_package", "‘确定购买\n'RookiePackage'吗？",  
				                            "新玩家包", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation. Like every confirmation branch it passes info.money
						// first, so the same price text appears whatever language is chosen.
						buy.GetComponent<PopupController>().Init(info.money.ToString(),string.Empty, "icon_popup_package",
				                                   "Voulez-vous acheter 'Paquet du débutant'?", 
				                                   "Paquet du débutant", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// The escaped double quotes around the bundle name are part of the
						// displayed question, not C# delimiters.
						buy.GetComponent<PopupController>().Init(info.money.ToString(),string.Empty, "icon_popup_package",
				                                   "Möchten Sie \"Anfänger-Ladungsstück\" kaufen", 
				                                   "Anfänger-Ladungsstück", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						buy.GetComponent<PopupController>().Init(info.money.ToString(),string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Pacchetto del Novellino'", 
				                                   "Pacchetto del Novellino", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation. The question and title are separate arguments,
						// so the quoted name appears twice in the call.
						buy.GetComponent<PopupController>().Init(info.money.ToString(),string.Empty, "icon_popup_package",
				                                   "Você gostaria de comprar \"Pacote para iniciantes\"",
				                                   "Pacote para iniciantes", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation. Its literal begins with an inverted question mark,
						// which is kept as an ordinary character of the string.
						buy.GetComponent<PopupController>().Init(info.money.ToString(),string.Empty, "icon_popup_package",
				                                   "¿Deseas comprar \"Paquete del principiante\"",
				                                   "Paquete del principiante", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation, the last named language before the English
						// fallback.
						buy.GetComponent<PopupController>().Init(info.money.ToString(),string.Empty, "icon_popup_package",
				                                   "Вы хотите приобрести \"Пакет новичка\"",
				                                   "Пакет новичка", string.Empty, false);
					}else{
						// English confirmation for any unlisted code. The embedded newline in the
						// question puts the bundle name on its own line.
						buy.GetComponent<PopupController>().Init(info.money.ToString(),string.Empty, "icon_popup_package",
				                                   "Would you like to purchase\nRookie Package?", 
				                                   "Rookie Package", string.Empty, false);
					}
					// Called only on the confirmation popup, after Init. It gives the popup this
					// StoreItem's own GameObject and the method name BuyFinish as a string. The
					// method is named by a string, so the compiler cannot catch a rename of
					// BuyFinish. Refusal popups receive no such call.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}			
			}
			else if(info.key.Equals("veteranpack"))
			{
				// Veteran limits sit above the rookie ones: maxAir 160 and maxWater 7. A player at
				// maxAir 170 and maxWater 7 is refused here and also for the rookie bundle, since
				// 170 ≥ 110 and 7 ≥ 6. A player at maxAir 120 and maxWater 6 is refused for the
				// rookie bundle but may proceed here.
				if(Envirement.Instance.playerInfo.maxAir >= 160 && Envirement.Instance.playerInfo.maxWater >= 7)
				{
				    // Refusal popup for the veteran tier, built exactly like the rookie one. Its
				    // message is the same incompatibility text, so the player is not told which of
				    // the two stats triggered the refusal.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Every branch parents its popup under the same popup field, so all refusals
				    // and confirmations from this StoreItem end up as children of one transform.
				    buyerror.transform.parent = popup.transform;
				    // This reset matters only because the line above kept the world scale. If the
				    // popup transform has a world scale of 1, the reset changes nothing.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Refusal ladder for the veteran tier. Its texts are identical to the rookie
					// ladder and chosen by the same eleven-way string comparison.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal, with an embedded newline that splits the message into
						// two lines.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "사용자와 상품의 조건이 맞지 않아\n구입이 불가합니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal. Title and message are the same as those used for the
						// other stat-guarded bundles.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "ユーザーと商品の条件が合わないため購入できません。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal for the veteran tier.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "對不起！玩家和商品的條件不符，\n不能購買。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal, reached only by the exact code chisimp.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "对不起！玩家和商品的条件不符，\n不能购买。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal. It is the same long single-line text used for every
						// stat-based refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous ne pouvez pas acheter l'article, dont les conditions de l'Utilisateur et de l'Article sont incompatibles.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal for the veteran tier.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Es ist unmöglich, einen Gegenstand als Benutzter zu kaufen, und Gegenstand-Bedingungen sind unvereinbar.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal. The title Non disponibile is passed as its own
						// argument.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Non è possibile acquistare articoli, perché come le condizioni Utente e Articolo sono incompatibili.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você não pode comprar o item porque usuário e condições de itens são incompatíveis.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "No se puede comprar la unidad, porque las condiciones del usuario y de la unidad son incompatibles.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Невозможно приобрести предмет в статусе Пользователя и условия предмета несовместимы.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English refusal for any code not matched above.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Cannot purchase item as User and Item conditions are incompatible.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Reached when maxAir is below 160 or maxWater is below 7, and Buy()
                    // succeeded. Example: maxAir 150 with maxWater 9 passes, because the first
                    // comparison already fails and the && stops there.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parented under the same popup transform as the refusal, so a null popup
                    // field fails here too.
                    buy.transform.parent = popup.transform;
                    // Restores unit local scale after parenting, as on every other path.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the veteran bundle. Every branch names the bundle
					// literally, so info.key is used only to choose the branch, never for the
					// displayed text.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation with the veteran bundle's name.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'베테랑 패키지'를\n구입 하시겠습니까?", 
				                                   "베테랑 패키지", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation. It keeps the corner-quote style of the other
						// Japanese questions.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘ベテランパッケージ’を\n購入しますか?", "ベテランパッケージ", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation. The question names VeteranPackage in
						// Latin letters while the title is Chinese text.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "確定購買\n'VeteranPackage'嗎？", 
				                                   "玩家包", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation for the veteran bundle.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "‘确定购买\n'VeteranPackage'吗？", 
				                                   "玩家包", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation. The price is still info.money, independent of the
						// language.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "Voulez-vous acheter 'Paquet pour les vétérans'?",
				                                   "Paquet pour les vétérans", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation with the quoted bundle name.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Veteranen-Ladungsstück\" kaufen",
				                                   "Veteranen-Ladungsstück", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Pacchetto Veterano'", 
				                                   "Pacchetto Veterano", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation. This call has no space after the first comma, a
						// formatting difference only.
						buy.GetComponent<PopupController>().Init(info.money.ToString(),string.Empty, "icon_popup_package",
				                                   "Você gostaria de comprar \"Pacote para o veterano\"", 
				                                   "Pacote para o veterano", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(),string.Empty, "icon_popup_package",
				                                   "¿Deseas comprar \"Paquete del veterano\"", 
				                                   "Paquete del veterano", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(),string.Empty, "icon_popup_package",
				                                   "Вы хотите приобрести \"Пакет ветерана\"", 
				                                   "Пакет ветерана", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "Would you like to purchase\nVeteran Package?", 
				                                   "Veteran Package", string.Empty, false);
					}
					// Same BuyFinish wiring as the rookie bundle. Only the GameObject and the
					// method name are passed here, nothing that names the bundle, so any
					// bundle-specific work after confirming has to come from this StoreItem's own
					// state.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}
			}
			else if(info.key.Equals("elitepack"))
			{
				// Elite limits: maxAir 210 and maxWater 8. Example: maxAir 209 with maxWater 9 is
				// not refused, because 209 < 210 makes the && false, so Buy() is tried. maxAir 210
				// with maxWater 8 is refused.
				if(Envirement.Instance.playerInfo.maxAir >= 210 && Envirement.Instance.playerInfo.maxWater >= 8)
				{
				    // Elite refusal popup. It is built the same way as the two tiers above and
				    // uses the same prefab path.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Parent first, then scale, the order every popup in this method follows.
				    buyerror.transform.parent = popup.transform;
				    // Unit local scale after parenting lets the popup inherit the popup
				    // transform's scale.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Elite refusal ladder. Its texts match the rookie and veteran ones word for
					// word.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal for the elite tier.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "사용자와 상품의 조건이 맞지 않아\n구입이 불가합니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "ユーザーと商品の条件が合わないため購入できません。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "對不起！玩家和商品的條件不符，\n不能購買。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "对不起！玩家和商品的条件不符，\n不能购买。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous ne pouvez pas acheter l'article, dont les conditions de l'Utilisateur et de l'Article sont incompatibles.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Es ist unmöglich, einen Gegenstand als Benutzter zu kaufen, und Gegenstand-Bedingungen sind unvereinbar.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Non è possibile acquistare articoli, perché come le condizioni Utente e Articolo sono incompatibili.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você não pode comprar o item porque usuário e condições de itens são incompatíveis.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "No se puede comprar la unidad, porque las condiciones del usuario y de la unidad son incompatibles.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Невозможно приобрести предмет в статусе Пользователя и условия предмета несовместимы.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal for the elite tier.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Cannot purchase item as User and Item conditions are incompatible.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Elite confirmation path. It is reached only when the stat test did not
                    // refuse and Buy() returned true.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // The confirmation shares the popup parent with the refusal.
                    buy.transform.parent = popup.transform;
                    // Resets the scale that the parenting step adjusted.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Elite confirmation ladder.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation naming the elite bundle.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'엘리트 패키지'를\n구입 하시겠습니까?", 
				                                   "엘리트 패키지", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘エリートパッケージ’を\n購入しますか?", "エリートパッケージ", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation. ElitePackage appears in Latin letters
						// inside the question.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "確定購買\n'ElitePackage'嗎？", 
				                                   "高手玩家包", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "‘确定购买\n'ElitePackage'吗？", 
				                                   "高手玩家包", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation. The apostrophe inside d'élite sits within a
						// double-quoted C# literal, so it needs no escaping.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Paquet pour les utilisateurs d'élite'?", 
				                                   "Paquet pour les utilisateurs d'élite", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Elite-Ladungsstück\" kaufen", 
				                                   "Elite-Ladungsstück", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Pacchetto Elite'", 
				                                   "Pacchetto Elite", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation, written entirely on one line with the same
						// argument order as the others.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "Você gostaria de comprar \"Pacote de luxo\"", "Pacote de luxo", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation on one line.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "¿Deseas comprar \"Paquete élite\"", "Paquete élite", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation on one line.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "Вы хотите приобрести \"Элитный пакет\"", "Элитный пакет", string.Empty, false);
					}else{						
						// English fallback confirmation for the elite bundle.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "Would you like to purchase\nElite Package?", 
				                                   "Elite Package", string.Empty, false);
					}
					// Links the elite confirmation to BuyFinish on this same GameObject.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("masterpack"))
			{
				// Master limits: maxAir 300 and maxWater 10, the highest of the four tiers (110/6,
				// 160/7, 210/8, 300/10). A player at maxAir 250 and maxWater 9 is refused for
				// rookie, veteran and elite, but fails 250 ≥ 300 here and may try to buy.
				if(Envirement.Instance.playerInfo.maxAir >= 300 && Envirement.Instance.playerInfo.maxWater >= 10)
				{
				    // Master refusal popup, the last of the stat-guarded refusals.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Attached under the shared popup transform.
				    buyerror.transform.parent = popup.transform;
				    // Undoes the scale compensation from parenting.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Master refusal ladder, with the same incompatibility texts as the other
					// tiers.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "사용자와 상품의 조건이 맞지 않아\n구입이 불가합니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "ユーザーと商品の条件が合わないため購入できません。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "對不起！玩家和商品的條件不符，\n不能購買。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "对不起！玩家和商品的条件不符，\n不能购买。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous ne pouvez pas acheter l'article, dont les conditions de l'Utilisateur et de l'Article sont incompatibles.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Es ist unmöglich, einen Gegenstand als Benutzter zu kaufen, und Gegenstand-Bedingungen sind unvereinbar.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Non è possibile acquistare articoli, perché come le condizioni Utente e Articolo sono incompatibili.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você não pode comprar o item porque usuário e condições de itens são incompatíveis.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "No se puede comprar la unidad, porque las condiciones del usuario y de la unidad son incompatibles.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Невозможно приобрести предмет в статусе Пользователя и условия предмета несовместимы.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Cannot purchase item as User and Item conditions are incompatible.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Master confirmation. It is reached when either stat is below its limit and
                    // Buy() returned true.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Same parent as every other popup in this method.
                    buy.transform.parent = popup.transform;
                    // Unit local scale so the popup takes on the parent's scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Master confirmation ladder.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation for the master bundle.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'마스터 패키지'를\n구입 하시겠습니까?",  
				                                   "마스터 패키지", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘マスターパッケージ’を\n購入しますか?", "マスターパッケージ", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation. MasterPackage is written in Latin
						// letters inside the question.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'MasterPackage'嗎？", 
				                                   "大師級玩家包", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "‘确定购买\n'MasterPackage'吗？",
				                                   "大师级玩家包", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Paquet de maître'?", 
				                                   "Paquet de maître", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Master-Ladungsstück\" kaufen",
				                                   "Master-Ladungsstück", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation. Its question and title strings both end with a
						// space inside the quotes, and the space is passed on as part of the text.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "Vuoi acquistare 'Pacchetto Maestro '", 
				                                   "Pacchetto Maestro ", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Pacote de Mestre\"",
				                                   "Pacote de Mestre", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "¿Deseas comprar \"Paquete del maestro\"",
				                                   "Paquete del maestro", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Пакет мастера\"",
				                                   "Пакет мастера", string.Empty, false);
					}else{
						// English confirmation for unlisted codes, with the title Master Package.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchasen Master Package?", 
				                                   "Master Package",  string.Empty, false);
					}
					// Wires the master confirmation to BuyFinish, the last of the stat-guarded
					// bundles.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("paraparapack"))
			{				
				// First ownership-guarded bundle. Eligibility is the isBuy flag of the CHAR_PARAO
				// avatar record, read at tap time, and stats play no part. The same flag also
				// guards paraparapack2 below, so once that character is owned both keys are
				// refused.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PARAO).isBuy)
				{
				    // Refusal popup with the already-purchased message instead of the
				    // incompatibility one. The text depends on which kind of check failed, not on
				    // the key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Parented under the shared popup transform, like the stat-based refusals.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset after parenting.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder. Every ownership-guarded bundle below repeats these
					// same eleven texts.
					if(Envirement.Instance.languege == "kor"){
						// Korean already-purchased refusal, on a single line with no embedded
						// newline.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese already-purchased refusal. Its title matches the Japanese title
						// of the stat refusals.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese already-purchased refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese already-purchased refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French already-purchased refusal. Its title Indisponible is shared with
						// the stat refusals.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German already-purchased refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian already-purchased refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese already-purchased refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish already-purchased refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian already-purchased refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback, You already purchased this item.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}				
				}else if(Buy ())
				{
                    // Reached when the CHAR_PARAO avatar is not yet owned and Buy() returned true.
                    // isBuy is only read in this method, never set, so ownership has to be
                    // recorded elsewhere before a later tap is refused.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Attaches the confirmation under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale after parenting.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for this key. The name it shows is fixed text in each
					// branch, so which title pairs with the key paraparapack is decided only here.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation. Here the bundle name stays in Latin letters in both
						// the question and the title.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Para Para Package2'를\n구입 하시겠습니까?", 
				                                   "Para Para Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation with the Latin-letter bundle name.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘Para Para Package2’を\n購入しますか?", "Para Para Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation. Unlike the tier bundles, the title is
						// the Latin name and not a Chinese string.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Para Para Package2'嗎？",
				                                   "Para Para Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Para Para Package2'吗？",
				                                   "Para Para Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Para Para Package2'?", 
				                                   "Para Para Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Para Para Package2\" kaufen",
				                                   "Para Para Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Para Para Package2'", 
				                                   "Para Para Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Para Para Package2\"", 
				                                   "Para Para Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Para Para Package2\"", 
				                                   "Para Para Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation. The bundle name stays in Latin letters inside
						// Cyrillic text.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Para Para Package2\"",
				                                   "Para Para Package2", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nPara Para Package2?", 
				                                   "Para Para Package2", string.Empty, false);
					}
					// Wires this confirmation to BuyFinish, like every bundle above.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("paraparapack2"))
			{
				// Checks the same CHAR_PARAO flag as paraparapack, so both keys share one refusal
				// condition and differ only in the title they show. A player who owns that avatar
				// is refused for both, whichever key was bought first.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PARAO).isBuy)
				{
				    // Already-purchased refusal for the second Para Para key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Restores unit local scale.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Same already-purchased ladder as the first Para Para key.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Confirmation for the second Para Para key, reached only when CHAR_PARAO is
                    // not owned and Buy() returned true.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Scale reset.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key paraparapack2. Its title text is fixed per
					// branch, independent of info.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Para Para Package1'를\n구입 하시겠습니까?", 
				                                   "Para Para Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation. The arguments continue on a second source line.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘Para Para Package1’を\n購入しますか?", 
				                                   "Para Para Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Para Para Package1'嗎？", 
				                                   "Para Para Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Para Para Package1'吗？", 
				                                   "Para Para Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Para Para Package1'?", 
				                                   "Para Para Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Para Para Package1\" kaufen", 
				                                   "Para Para Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Para Para Package1'",
				                                   "Para Para Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "Você gostaria de comprar \"Para Para Package1\"",  
				                                   "Para Para Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Para Para Package1\"",  
				                                   "Para Para Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Para Para Package1\"", 
				                                   "Para Para Package1", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nPara Para Package1?",  
				                                   "Para Para Package1", string.Empty, false);
					}
					// BuyFinish wiring for the second Para Para key.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("moainpack"))
			{	
				// Ownership guard on the CHAR_MOAI avatar. moainpack2 below checks the same flag,
				// so this pair of keys is refused together once that avatar's isBuy is true.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MOAI).isBuy)
				{
				    // Already-purchased refusal for the Moain key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Unit scale after parenting.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder for CHAR_MOAI.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Moain confirmation, created only after Buy() returns true.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Scale reset.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key moainpack.
					if(Envirement.Instance.languege == "kor"){						
						// Korean confirmation with the Latin-letter bundle name.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Moain Package2'를\n구입 하시겠습니까?", 
				                                   "Moain Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation on one line.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘Moain Package2’を\n購入しますか?", "Moain Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation. Question and title share a source
						// line.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Moain Package2'嗎？", "Moain Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Moain Package2'吗？", "Moain Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Moain Package2'?", 
				                                   "Moain Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Moain Package2\" kaufen", 
				                                   "Moain Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Moain Package2'", 
				                                   "Moain Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation. The comma before the title starts the next
						// source line, a layout difference only.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Moain Package2\""
				                                   ,  "Moain Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation, laid out with the same leading comma.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Moain Package2\""
				                                   ,  "Moain Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Moain Package2\"", 
				                                   "Moain Package2", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nMoain Package2?", 
				                                   "Moain Package2", string.Empty, false);
					}
					// BuyFinish wiring for the key moainpack.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("moainpack2"))
			{
				// Same CHAR_MOAI flag as moainpack, so owning that avatar refuses this key too.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MOAI).isBuy)
				{
				    // Already-purchased refusal for the second Moain key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Confirmation for the key moainpack2, reached when CHAR_MOAI is not owned and
                    // Buy() returned true.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key moainpack2.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Moain Package1'를\n구입 하시겠습니까?", 
				                                   "Moain Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘Moain Package1’を\n購入しますか?", "Moain Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Moain Package1'嗎？", "Moain Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Moain Package1'吗？", "Moain Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation on two source lines.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "Voulez-vous acheter 'Moain Package1'?", "Moain Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Moain Package1\" kaufen",
				                                   "Moain Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Moain Package1'", "Moain Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "Você gostaria de comprar \"Moain Package1\""
				                                   , "Moain Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "¿Deseas comprar \"Moain Package1\"" 
				                                   , "Moain Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Moain Package1\"", "Moain Package1", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nMoain Package1?",
				                                   "Moain Package1", string.Empty, false);
					}
					// BuyFinish wiring for the key moainpack2.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("snowmanpack"))
			{
				// Ownership guard on the CHAR_SNOWMAN avatar, shared with snowmanpack2 below. The
				// flag is read fresh on each tap, so the result follows whatever isBuy holds at
				// that moment.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_SNOWMAN).isBuy)
				{
				    // Already-purchased refusal for the Snowman key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Unit scale after parenting.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder for CHAR_SNOWMAN.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Snowman confirmation, created only when Buy() returns true.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Scale reset.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key snowmanpack.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Snowman Package2'를\n구입 하시겠습니까?", 
				                                   "Snowman Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘Snowman Package2’を\n購入しますか?", "Snowman Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Snowman Package2'嗎？", 
				                                   "Snowman Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Snowman Package2'吗？", 
				                                   "Snowman Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Snowman Package2'?", 
				                                   "Snowman Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Snowman Package2\" kaufen", 
				                                   "Snowman Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Snowman Package2'", 
				                                   "Snowman Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Snowman Package2\"",
				                                   "Snowman Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "¿Deseas comprar \"Snowman Package2\"",
				                                   "Snowman Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Snowman Package2\"",
				                                   "Snowman Package2", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nSnowman Package2?", 
				                                   "Snowman Package2", string.Empty, false);
					}
					// BuyFinish wiring for the key snowmanpack.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("snowmanpack2"))
			{
				// Same CHAR_SNOWMAN flag as snowmanpack, so the two Snowman keys are refused
				// together.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_SNOWMAN).isBuy)
				{
				    // Already-purchased refusal for the second Snowman key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder.
					if(Envirement.Instance.languege == "kor"){				
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}				
				}else if(Buy ())
				{
                    // Confirmation for the key snowmanpack2.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key snowmanpack2.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Snowman Package1'를\n구입 하시겠습니까?",  
				                                   "Snowman Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘Snowman Package1’を\n購入しますか?", 
				                                   "Snowman Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "確定購買\n'Snowman Package1'嗎？", 
				                                   "Snowman Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Snowman Package1'吗？", 
				                                   "Snowman Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Snowman Package1'?", 
				                                   "Snowman Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Snowman Package1\" kaufen", 
				                                   "Snowman Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Snowman Package1'", 
				                                   "Snowman Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Snowman Package1\""
				                                   ,  "Snowman Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "¿Deseas comprar \"Snowman Package1\"" 
				                                   ,  "Snowman Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Snowman Package1\"", 
				                                   "Snowman Package1", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "Would you like to purchase\nSnowman Package1?",  
				                                   "Snowman Package1", string.Empty, false);
					}
					// BuyFinish wiring for the key snowmanpack2.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("cityballpack"))
			{
				// Ownership guard on the CHAR_CITYBALL avatar, shared with cityballpack2. Stats
				// are never consulted for these keys, so a player with any maxAir or maxWater can
				// buy one as long as the avatar is unowned.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_CITYBALL).isBuy)
				{
				    // Already-purchased refusal for the City Ball key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder for CHAR_CITYBALL.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}				
				}else if(Buy ())
				{
                    // City Ball confirmation, created only after Buy() returns true.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key cityballpack.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'City Ball Package2'를\n구입 하시겠습니까?", 
				                                   "City Ball Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘City Ball Package2’を\n購入しますか?", 
				                                   "City Ball Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'City Ball Package2'嗎？", 
				                                   "City Ball Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'City Ball Package2'吗？", 
				                                   "City Ball Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'City Ball Package2'?", 
				                                   "City Ball Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "Möchten Sie \"City Ball Package2\" kaufen", 
				                                   "City Ball Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'City Ball Package2'", "City Ball Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"City Ball Package2\""
				                                   ,  "City Ball Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"City Ball Package2\""
				                                   ,  "City Ball Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"City Ball Package2\"", 
				                                   "City Ball Package2", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nCity Ball Package2?", 
				                                   "City Ball Package2", string.Empty, false);
					}
					// BuyFinish wiring for the key cityballpack.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("cityballpack2"))
			{
				// Same CHAR_CITYBALL flag as cityballpack, refusing both City Ball keys once that
				// avatar is owned.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_CITYBALL).isBuy)
				{
				    // Already-purchased refusal for the second City Ball key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Confirmation for the key cityballpack2.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key cityballpack2.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'City Ball Package1'를\n구입 하시겠습니까?",
				                                   "City Ball Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation, split across source lines.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘City Ball Package1’を\n購入しますか?", 
				                                   "City Ball Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'City Ball Package1'嗎？", 
				                                   "City Ball Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'City Ball Package1'吗？", 
				                                   "City Ball Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'City Ball Package1'?", 
				                                   "City Ball Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"City Ball Package1\" kaufen", 
				                                   "City Ball Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'City Ball Package1'",
				                                   "City Ball Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"City Ball Package1\""
				                                   ,  "City Ball Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"City Ball Package1\""
				                                   ,  "City Ball Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation, with the leading-comma layout used by several
						// calls here.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"City Ball Package1\""
				                                   ,  "City Ball Package1", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nCity Ball Package1?",  
				                                   "City Ball Package1", string.Empty, false);
					}
					// BuyFinish wiring for the key cityballpack2.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("pierrollpack"))
			{
				// Ownership guard for the Pierroll keys. The enum member is CHAR_PIERROT while the
				// key reads pierroll; keys and enum members are spelled independently, so search
				// by the enum name when tracing this avatar. pierrollpack2 checks the same member.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PIERROT).isBuy)
				{
				    // Already-purchased refusal for the Pierroll key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder for CHAR_PIERROT.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}				
				}else if(Buy ())
				{
                    // Pierroll confirmation, created only when Buy() returns true.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key pierrollpack.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Pierroll Package2'를\n구입 하시겠습니까?", 
				                                   "Pierroll Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘Pierroll Package2’を\n購入しますか?", 
				                                   "Pierroll Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "確定購買\n'Pierroll Package2'嗎？", 
				                                   "Pierroll Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "‘确定购买\n'Pierroll Package2'吗？", 
				                                   "Pierroll Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Pierroll Package2'?", 
				                                   "Pierroll Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Pierroll Package2\" kaufen", 
				                                   "Pierroll Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Pierroll Package2'",
				                                   "Pierroll Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Pierroll Package2\""
				                                   ,  "Pierroll Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Pierroll Package2\""
				                                   ,  "Pierroll Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Pierroll Package2\""
				                                   ,  "Pierroll Package2", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nPierroll Package2?",  
				                                   "Pierroll Package2", string.Empty, false);
					}
					// BuyFinish wiring for the key pierrollpack.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("pierrollpack2"))
			{
				// Same CHAR_PIERROT flag as pierrollpack, so both Pierroll keys are refused once
				// that avatar is owned.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PIERROT).isBuy)
				{
				    // Already-purchased refusal for the second Pierroll key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Confirmation for the key pierrollpack2.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key pierrollpack2.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "'Pierroll Package1'를\n구입 하시겠습니까?", 
				                                   "Pierroll Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "‘Pierroll Package1’を\n購入しますか?", "Pierroll Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "確定購買\n'Pierroll Package1'嗎？", "Pierroll Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "‘确定购买\n'Pierroll Package1'吗？",
				                                   "Pierroll Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "Voulez-vous acheter 'Pierroll Package1'?", 
				                                   "Pierroll Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Pierroll Package1\" kaufen", 
				                                   "Pierroll Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Pierroll Package1'", 
				                                   "Pierroll Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Pierroll Package1\""
				                                   , "Pierroll Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "¿Deseas comprar \"Pierroll Package1\""
				                                   , "Pierroll Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Pierroll Package1\"",
				                                   "Pierroll Package1", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "Would you like to purchase\nPierroll Package1?",  
				                                   "Pierroll Package1", string.Empty, false);
					}
					// BuyFinish wiring for the key pierrollpack2.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("pumpkinpack"))
			{
				// Ownership guard on the CHAR_PUMPKIN avatar, shared with pumpkinpack2. Because
				// the check comes first, an owned avatar means Buy() is never reached for either
				// Pumpkin key.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PUMPKIN).isBuy)
				{
				    // Already-purchased refusal for the Pumpkin key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder for CHAR_PUMPKIN.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal, with message and title on one continuation line.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package",
				                                   "이미 구매하신 상품입니다.", "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}				
				}else if(Buy ())
				{
                    // Pumpkin confirmation, created only after Buy() returns true.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key pumpkinpack.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Pumpkin Package2'를\n구입 하시겠습니까?", 
				                                   "Pumpkin Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘Pumpkin Package2’を\n購入しますか?", 
				                                   "Pumpkin Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Pumpkin Package2'嗎？", 
				                                   "Pumpkin Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Pumpkin Package2'吗？", 
				                                   "Pumpkin Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Pumpkin Package2'?", 
				                                   "Pumpkin Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Pumpkin Package2\" kaufen", 
				                                   "Pumpkin Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Pumpkin Package2'", 
				                                   "Pumpkin Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Pumpkin Package2\"", 
				                                   "Pumpkin Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Pumpkin Package2\"", "Pumpkin Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Pumpkin Package2\"", 
				                                   "Pumpkin Package2", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nPumpkin Package2?",  
				                                   "Pumpkin Package2", string.Empty, false);
					}
					// BuyFinish wiring for the key pumpkinpack.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("pumpkinpack2"))
			{
				// Same CHAR_PUMPKIN flag as pumpkinpack, so the two Pumpkin keys are refused
				// together.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PUMPKIN).isBuy)
				{
				    // Already-purchased refusal for the second Pumpkin key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Confirmation for the key pumpkinpack2.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key pumpkinpack2.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Pumpkin Package1'를\n구입 하시겠습니까?", 
				                                   "Pumpkin Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘Pumpkin Package1’を\n購入しますか?", 
				                                   "Pumpkin Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Pumpkin Package1'嗎？", 
				                                   "Pumpkin Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Pumpkin Package1'吗？", 
				                                   "Pumpkin Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Pumpkin Package1'?", 
				                                   "Pumpkin Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Pumpkin Package1\" kaufen", 
				                                   "Pumpkin Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Pumpkin Package1'", "Pumpkin Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Pumpkin Package1\""
				                                   , "Pumpkin Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation. The trailing arguments wrap onto a third source
						// line.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Pumpkin Package1\"", "Pumpkin Package1", 
				                                   string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Pumpkin Package1\"", 
				                                   "Pumpkin Package1", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nPumpkin Package1?",  
				                                   "Pumpkin Package1", string.Empty, false);
					}
					// BuyFinish wiring for the key pumpkinpack2.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("anubizupack"))
			{
				// Ownership guard on the CHAR_ANUBIZU avatar, shared with anubizupack2.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_ANUBIZU).isBuy)
				{
				    // Already-purchased refusal for the Anubizu key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder for CHAR_ANUBIZU.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Anubizu confirmation, created only when Buy() returns true.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key anubizupack.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Anubizu Package2'를\n구입 하시겠습니까?", 
				                                   "Anubizu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘Anubizu Package2’を\n購入しますか?", 
				                                   "Anubizu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Anubizu Package2'嗎？", 
				                                   "Anubizu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Anubizu Package2'吗？", 
				                                   "Anubizu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Anubizu Package2'?", 
				                                   "Anubizu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Anubizu Package2\" kaufen",
				                                   "Anubizu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Anubizu Package2'", 
				                                   "Anubizu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Anubizu Package2\""
				                                   , "Anubizu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Anubizu Package2\"", "Anubizu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Anubizu Package2\"", 
				                                   "Anubizu Package2", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nAnubizu Package2?", 
				                                   "Anubizu Package2", string.Empty, false);
					}
					// BuyFinish wiring for the key anubizupack.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}
				
			}
			else if(info.key.Equals("anubizupack2"))
			{
				// Same CHAR_ANUBIZU flag as anubizupack, so owning that avatar refuses this key as
				// well.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_ANUBIZU).isBuy)
				{
				    // Already-purchased refusal for the second Anubizu key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Confirmation for the key anubizupack2.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key anubizupack2.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Anubizu Package1'를\n구입 하시겠습니까?", 
				                                   "Anubizu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘Anubizu Package1’を\n購入しますか?", 
				                                   "Anubizu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Anubizu Package1'嗎？", 
				                                   "Anubizu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Anubizu Package1'吗？", 
				                                   "Anubizu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Anubizu Package1'?", 
				                                   "Anubizu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Anubizu Package1\" kaufen",
				                                   "Anubizu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Anubizu Package1'",
				                                   "Anubizu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Anubizu Package1\""
				                                   , "Anubizu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Anubizu Package1\"", "Anubizu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Anubizu Package1\"", "Anubizu Package1", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nAnubizu Package1?",  
				                                   "Anubizu Package1", string.Empty, false);
					}
					// BuyFinish wiring for the key anubizupack2.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("totemipack"))
			{
				// Ownership guard for the Totemi keys, using the enum member CHAR_TOMTEMI as it is
				// spelled. totemipack2 reads the same member, so both keys share one flag.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_TOMTEMI).isBuy)
				{
				    // Already-purchased refusal for the Totemi key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder for CHAR_TOMTEMI.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Totemi confirmation, created only after Buy() returns true.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key totemipack.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Totemi Package2'를\n구입 하시겠습니까?", 
				                                   "Totemi Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘Totemi Package2’を\n購入しますか?", 
				                                   "Totemi Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "確定購買\n'Totemi Package2'嗎？", 
				                                   "Totemi Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Totemi Package2'吗？", 
				                                   "Totemi Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Totemi Package2'?", 
				                                   "Totemi Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Totemi Package2\" kaufen", 
				                                   "Totemi Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Totemi Package2'", 
				                                   "Totemi Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Totemi Package2\""
				                                   , "Totemi Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Totemi Package2\"", "Totemi Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Totemi Package2\"", "Totemi Package2", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nTotemi Package2?",  "Totemi Package2",string.Empty, false);
					}
					// BuyFinish wiring for the key totemipack.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}
				
			}
			else if(info.key.Equals("totemipack2"))
			{
				// Same CHAR_TOMTEMI flag as totemipack, so the two Totemi keys are refused
				// together.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_TOMTEMI).isBuy)
				{
				    // Already-purchased refusal for the second Totemi key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Confirmation for the key totemipack2.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key totemipack2.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Totemi Package1'를\n구입 하시겠습니까?", 
				                                   "Totemi Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘Totemi Package1’を\n購入しますか?", 
				                                   "Totemi Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Totemi Package1'嗎？", 
				                                   "Totemi Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Totemi Package1'吗？", 
				                                   "Totemi Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Totemi Package1'?", 
				                                   "Totemi Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Totemi Package1\" kaufen", 
				                                   "Totemi Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "Vuoi acquistare 'Totemi Package1'", "Totemi Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Totemi Package1\"", "Totemi Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Totemi Package1\"", "Totemi Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Totemi Package1\"", "Totemi Package1", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nTotemi Package1?",  "Totemi Package1", string.Empty, false);
					}
					// BuyFinish wiring for the key totemipack2.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("pengupack"))
			{
				// Ownership guard for the Pengu keys, reading CHAR_PENGUIN, the member's own
				// spelling. pengupack2 below checks the same member.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PENGUIN).isBuy)
				{
				    // Already-purchased refusal for the Pengu key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder for CHAR_PENGUIN.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Pengu confirmation, created only when Buy() returns true.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key pengupack.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Pengu Package2'를\n구입 하시겠습니까?", 
				                                   "Pengu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘Pengu Package2’を\n購入しますか?", "Pengu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package",
				                                   "確定購買\n'Pengu Package2'嗎？", "Pengu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Pengu Package2'吗？", 
				                                   "Pengu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Pengu Package2'?", 
				                                   "Pengu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Pengu Package2\" kaufen", 
				                                   "Pengu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Pengu Package2'", 
				                                   "Pengu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Pengu Package2\""
				                                   , "Pengu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Pengu Package2\"", "Pengu Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Pengu Package2\""
				                                   ,  "Pengu Package2", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nPengu Package2?",  "Pengu Package2", string.Empty, false);
					}
					// BuyFinish wiring for the key pengupack.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("pengupack2"))
			{
				// Same CHAR_PENGUIN flag as pengupack, so the two Pengu keys are refused together.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PENGUIN).isBuy)
				{
				    // Already-purchased refusal for the second Pengu key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Confirmation for the key pengupack2.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key pengupack2.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation. The trailing spaces after the comma are whitespace
						// only.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Pengu Package1'를\n구입 하시겠습니까?",                                    
				                                   "Pengu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘Pengu Package1’を\n購入しますか?", "Pengu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Pengu Package1'嗎？", 
				                                   "Pengu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Pengu Package1'吗？", 
				                                   "Pengu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Pengu Package1'?", 
				                                   "Pengu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Pengu Package1\" kaufen", 
				                                   "Pengu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Pengu Package1'", "Pengu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation. The lone comma on its own line only separates
						// the question from the title argument.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Pengu Package1\""
				                                   ,                                    
				                                   "Pengu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Pengu Package1\"",
				                                   "Pengu Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Pengu Package1\"",
				                                   "Pengu Package1", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nPengu Package1?", 
				                                   "Pengu Package1", string.Empty, false);
					}
					// BuyFinish wiring for the key pengupack2.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("minipuggypack"))
			{
				// Ownership guard for the Mini Puggy keys, reading the enum member CHAR_MINIFUGGY
				// as it is spelled. minipuggypack2 checks the same member.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MINIFUGGY).isBuy)
				{
				    // Already-purchased refusal for the Mini Puggy key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder for CHAR_MINIFUGGY.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Mini Puggy confirmation, created only after Buy() returns true.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key minipuggypack.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Mini Puggy Package2'를\n구입 하시겠습니까?", 
				                                   "Mini Puggy Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘Mini Puggy Package2’を\n購入しますか?", 
				                                   "Mini Puggy Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Mini Puggy Package2'嗎？", 
				                                   "Mini Puggy Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Mini Puggy Package2'吗？", 
				                                   "Mini Puggy Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Mini Puggy Package2'?", 
				                                   "Mini Puggy Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Mini Puggy Package2\" kaufen", 
				                                   "Mini Puggy Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Mini Puggy Package2'", 
				                                   "Mini Puggy Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Mini Puggy Package2\"", 
				                                   "Mini Puggy Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Mini Puggy Package2\"", 
				                                   "Mini Puggy Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Mini Puggy Package2\"", 
				                                   "Mini Puggy Package2", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nMini Puggy Package2?", 
				                                   "Mini Puggy Package2", string.Empty, false);
					}
					// BuyFinish wiring for the key minipuggypack.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("minipuggypack2"))
			{
				// Same CHAR_MINIFUGGY flag as minipuggypack, so the two Mini Puggy keys are
				// refused together.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MINIFUGGY).isBuy)
				{
				    // Already-purchased refusal for the second Mini Puggy key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Confirmation for the key minipuggypack2.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key minipuggypack2.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Mini Puggy Package1'를\n구입 하시겠습니까?", 
				                                   "Mini Puggy Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘Mini Puggy Package1’を\n購入しますか?", 
				                                   "Mini Puggy Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Mini Puggy Package1'嗎？", 
				                                   "Mini Puggy Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Mini Puggy Package1'吗？", 
				                                   "Mini Puggy Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Mini Puggy Package1'?", 
				                                   "Mini Puggy Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Mini Puggy Package1\" kaufen", 
				                                   "Mini Puggy Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Mini Puggy Package1'", 
				                                   "Mini Puggy Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Mini Puggy Package1\"", 
				                                   "Mini Puggy Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Mini Puggy Package1\"", 
				                                   "Mini Puggy Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Mini Puggy Package1\"", 
				                                   "Mini Puggy Package1", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nMini Puggy Package1?", 
				                                   "Mini Puggy Package1", string.Empty, false);
					}
					// BuyFinish wiring for the key minipuggypack2.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}			
			}	
			else if(info.key.Equals("magicpolapack"))
			{
				// Ownership guard for the Magic Pola keys, reading the enum member
				// CHAR_MAGICIANPOLA. magicpolapack2 checks the same member.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MAGICIANPOLA).isBuy)
				{
				    // Already-purchased refusal for the Magic Pola key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder for CHAR_MAGICIANPOLA.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Magic Pola confirmation, created only when Buy() returns true.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key magicpolapack.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Magic Pola Package2'를\n구입 하시겠습니까?",                                    
				                                   "Magic Pola Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘Magic Pola Package2’を\n購入しますか?", 
				                                   "Magic Pola Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Magic Pola Package2'嗎？", 
				                                   "Magic Pola Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Magic Pola Package2'吗？", 
				                                   "Magic Pola Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Magic Pola Package2'?",
				                                   "Magic Pola Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Magic Pola Package2\" kaufen", 
				                                   "Magic Pola Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Magic Pola Package2'", "Magic Pola Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Magic Pola Package2\"",                                    
				                                   "Magic Pola Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Magic Pola Package2\"",
				                                   "Magic Pola Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Magic Pola Package2\"",                                    
				                                   "Magic Pola Package2", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nMagic Pola Package2?", 
				                                   "Magic Pola Package2", string.Empty, false);
					}
					// BuyFinish wiring for the key magicpolapack.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}
				
			}
			else if(info.key.Equals("magicpolapack2"))
			{
				// Same CHAR_MAGICIANPOLA flag as magicpolapack, so the two Magic Pola keys are
				// refused together.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MAGICIANPOLA).isBuy)
				{
				    // Already-purchased refusal for the second Magic Pola key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Confirmation for the key magicpolapack2.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key magicpolapack2.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Magic Pola Package1'를\n구입 하시겠습니까?",                                    
				                                   "Magic Pola Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "‘Magic Pola Package1’を\n購入しますか?", 
				                                   "Magic Pola Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Magic Pola Package1'嗎？", 
				                                   "Magic Pola Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Magic Pola Package1'吗？", 
				                                   "Magic Pola Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Magic Pola Package1'?", 
				                                   "Magic Pola Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Magic Pola Package1\" kaufen", 
				                                   "Magic Pola Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Magic Pola Package1'", 
				                                   "Magic Pola Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Magic Pola Package1\"",                                    
				                                   "Magic Pola Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Magic Pola Package1\"",
				                                   "Magic Pola Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Magic Pola Package1\"",
				                                   "Magic Pola Package1", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nMagic Pola Package1?", 
				                                   "Magic Pola Package1", string.Empty, false);
					}
					// BuyFinish wiring for the key magicpolapack2.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}
			else if(info.key.Equals("witchbikipack"))
			{
				// Ownership guard on the CHAR_WITCHBIKI avatar. Together with witchbikipack2 it is
				// the last pair of keys in the chain; a duty item whose key comes after all of
				// these matches nothing and gets only the click sound.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_WITCHBIKI).isBuy)
				{
				    // Already-purchased refusal for the Witch Biki key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder for CHAR_WITCHBIKI.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Witch Biki confirmation, created only after Buy() returns true.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key witchbikipack.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Witch Biki Package2'를\n구입 하시겠습니까?", 
				                                   "Witch Biki Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘Witch Biki Package2’を\n購入しますか?", 
				                                   "Witch Biki Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Witch Biki Package2'嗎？", 
				                                   "Witch Biki Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Witch Biki Package2'吗？", 
				                                   "Witch Biki Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Witch Biki Package2'?", 
				                                   "Witch Biki Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Witch Biki Package2\" kaufen", 
				                                   "Witch Biki Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Witch Biki Package2'", 
				                                   "Witch Biki Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Witch Biki Package2\"", 
				                                   "Witch Biki Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Witch Biki Package2\"", "Witch Biki Package2", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Witch Biki Package2\"", 
				                                   "Witch Biki Package2", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nWitch Biki Package2?",  
				                                   "Witch Biki Package2", string.Empty, false);
					}
					// BuyFinish wiring for the key witchbikipack.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}
				
			}
			else if(info.key.Equals("witchbikipack2"))
			{
				// Same CHAR_WITCHBIKI flag as witchbikipack. This is the final key tested, and no
				// else follows it.
				if(Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_WITCHBIKI).isBuy)
				{
				    // Already-purchased refusal for the second Witch Biki key.
				    GameObject buyerror = Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
				    // Shared popup parent.
				    buyerror.transform.parent = popup.transform;
				    // Scale reset.
				    buyerror.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Already-purchased ladder, the last one in the method.
					if(Envirement.Instance.languege == "kor"){
						// Korean refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", 
				                                   "이미 구매하신 상품입니다.", 
				                                   "구매불가", string.Empty, true);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "すでに購入した商品です。", "購入不可", string.Empty, true);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已經購買過的商品。", 
				                                   "不可購買", string.Empty, true);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "已经购买过的商品。", 
				                                   "不可购买", string.Empty, true);
					}else if(Envirement.Instance.languege == "frn"){
						// French refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Vous avez déjà acheté cet article.", 
				                                   "Indisponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "ger"){
						// German refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", 
				                                   "Nicht verfügbar", string.Empty, true);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Hai già acquistato questo articolo.", 
				                                   "Non disponibile", string.Empty, true);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Você já comprou este item.", 
				                                   "Indisponível", string.Empty, true);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Tú ya has comprado esta unidad.", 
				                                   "No disponible", string.Empty, true);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "Вы уже приобрели этот предмет.", 
				                                   "Недоступно", string.Empty, true);
					}else{
						// English fallback refusal.
						buyerror.GetComponent<PopupController>().Init(string.Empty, string.Empty, "icon_popup_package", "You already purchased this item.", 
				                                   "Unavailable", string.Empty, true);
					}
				}else if(Buy ())
				{
                    // Confirmation for the key witchbikipack2, the last popup this method can
                    // create.
                    GameObject buy= Instantiate (Resources.Load ("Game/UI/Popup", typeof(GameObject))) as GameObject;
                    // Parent under popup.
                    buy.transform.parent = popup.transform;
                    // Unit scale.
                    buy.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
					// Confirmation ladder for the key witchbikipack2.
					if(Envirement.Instance.languege == "kor"){
						// Korean confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "'Witch Biki Package1'를\n구입 하시겠습니까?", 
				                                   "Witch Biki Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "jap"){
						// Japanese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘Witch Biki Package1’を\n購入しますか?", 
				                                   "Witch Biki Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chitrad"){
						// Traditional Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "確定購買\n'Witch Biki Package1'嗎？", 
				                                   "Witch Biki Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "chisimp"){
						// Simplified Chinese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "‘确定购买\n'Witch Biki Package1'吗？", 
				                                   "Witch Biki Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "frn"){
						// French confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Voulez-vous acheter 'Witch Biki Package1'?", 
				                                   "Witch Biki Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ger"){
						// German confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Möchten Sie \"Witch Biki Package1\" kaufen", 
				                                   "Witch Biki Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "ital"){
						// Italian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Vuoi acquistare 'Witch Biki Package1'", 
				                                   "Witch Biki Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "por"){
						// Portuguese confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Você gostaria de comprar \"Witch Biki Package1\"", 
				                                   "Witch Biki Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "span"){
						// Spanish confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "¿Deseas comprar \"Witch Biki Package1\"", 
				                                   "Witch Biki Package1", string.Empty, false);
					}else if(Envirement.Instance.languege == "rus"){
						// Russian confirmation.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Вы хотите приобрести \"Witch Biki Package1\"", 
				                                   "Witch Biki Package1", string.Empty, false);
					}else{
						// English confirmation for unlisted codes.
						buy.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", 
				                                   "Would you like to purchase\nWitch Biki Package1?", 
				                                   "Witch Biki Package1", string.Empty, false);
					}
					// BuyFinish wiring for the final key. Every confirmation in the method targets
					// the same GameObject and method name.
					buy.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
				}				
			}					
		}
    }	
}
