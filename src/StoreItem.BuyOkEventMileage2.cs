/*
 * Handles the OK press for a mileage purchase of a character package. After a click sound, it
 * matches the item's key against twenty-four package keys, two for each character, and reads that
 * character's isBuy flag from the shared Envirement singleton. An owned character gets a notice
 * popup. Otherwise BuyToMileage is consulted, and only on a true result is a confirmation popup
 * built that shows info.mileage; its OK is wired to BuyFinishMileage on this same GameObject.
 * Every popup is a fresh clone of the Resources prefab: it is parented under the popup field, its
 * scale is reset, and it is filled through PopupController.Init with text chosen by the languege
 * string.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using UnityEngine.Advertisements;
public partial class StoreItem : MonoBehaviour
{
    /// <summary>
    /// Returns nothing and reports only through popups. It reads info (category, key, mileage), the
    /// popup field and Envirement.Instance, and assigns no field of info or Envirement itself.
    /// Completing the purchase happens later, in BuyFinishMileage, reached only through the OK
    /// event set on the confirmation popup. info.key must be non-null when the category matches,
    /// because the first Equals call on it would throw a NullReferenceException. Each call creates
    /// a new popup, so two quick presses produce two popups.
    /// </summary>
    public void BuyOkEventMileage2()
    {
        // Plays first and unconditionally, so keys outside the package list and items outside
        // CATEGORY_DUTY still give audio feedback, and nothing else happens for them.
        // FindGameObjectWithTag returns null when no object carries the SFX tag. The chained
        // GetComponent call would then throw, ending the method before any popup; the same happens
        // if the tagged object has no SFXController.
        GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK);

        //패키지 구매
        if (info.category == StoreItemInfo.Category.CATEGORY_DUTY)
        {
            //parapara pack1
            if (info.key.Equals("paraparapack"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PARAO).isBuy)
                {
                    // Reached only when isBuy is true. The ownership test comes before
                    // BuyToMileage in the else-if, so the mileage check never runs for an owned
                    // character. This key is tested in a stand-alone if, separate from the chain
                    // that follows. Resources.Load looks up Game/UI/Popup under a Resources
                    // folder. The as cast yields null if that asset is not a GameObject, and
                    // Instantiate then throws, so the prefab path must stay in step with the
                    // project.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // Assigning transform.parent keeps the clone's world position, rotation and
                    // scale, so Unity recomputes its local values against the popup field's
                    // transform. If popup is null, reading popup.transform throws and the clone
                    // stays unparented in the scene root.
                    popup1.transform.parent = popup.transform;
                    // Undoes the scale compensation applied by the parent assignment. Example:
                    // with a parent at world scale 0.5 and a clone at scale 1, parenting sets
                    // localScale to 2 so the world size stays 1. This line makes it 1 locally, so
                    // it renders at the parent's 0.5 like the other children. Putting this line
                    // before the parent assignment would lose that effect.
                    popup1.transform.localScale = Vector3.one;
                    // Language selection is a chain of exact comparisons on
                    // Envirement.Instance.languege. C# == on strings is ordinal and
                    // case-sensitive, so "KOR" matches nothing and falls through to English. A
                    // null value also reaches English instead of throwing.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // In the notice, the first, second and sixth arguments are empty strings
                        // and the last is true, while the third is the package icon name shared
                        // with the confirmation. Only the fourth and fifth arguments vary by
                        // language. No OK event is attached to this popup here.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        // Every language branch passes identical non-text arguments. Changing the
                        // icon name or the final flag therefore means editing each branch the same
                        // way.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        // French text carries accented characters as literals; the source file
                        // must keep an encoding that preserves them, or the displayed text
                        // changes.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // Catches every languege value not listed above, including null and codes
                        // in a different letter case. Adding a language means adding an else-if
                        // before this branch in each of the forty-eight language chains in this
                        // method.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // Reached only when the character is not owned and BuyToMileage returned true.
                    // When it returns false, neither branch runs and this method gives no feedback
                    // beyond the click sound.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // The confirmation uses the same language chain as the notice, so for a given
                    // languege value both kinds of popup speak the same language.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // info.mileage.ToString() becomes the first argument and is paired with
                        // the icon_mileage name in the sixth. For an integer price such as 1500,
                        // the unformatted ToString yields "1500" with no grouping separator. The
                        // \n in the message is a real line break, and the final false differs from
                        // the notice's true.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Para Para Package2'를\n구입 하시겠습니까?", "Para Para Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Para Para Package2’を\n購入しますか?", "Para Para Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Para Para Package2'嗎？", "Para Para Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Para Para Package2'吗？", "Para Para Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Para Para Package2'?", "Para Para Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        // German, Portuguese, Spanish and Russian prompts escape the inner quotes
                        // as \", so the label appears between literal double quotes in the shown
                        // message.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Para Para Package2\" kaufen", "Para Para Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Para Para Package2'", "Para Para Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Para Para Package2\"", "Para Para Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Para Para Package2\"", "Para Para Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Para Para Package2\"", "Para Para Package2", "icon_mileage", false);
                    }
                    else
                    {
                        // The English prompt breaks the line after "purchase", so the package name
                        // sits on the second line.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nParaPara Package2?", "Para Para Package2", "icon_mileage", false);
                    }
                    // Receives this StoreItem's own GameObject and the method name
                    // BuyFinishMileage as a string, so the purchase completes only if the player
                    // presses OK. The compiler does not check the string. Renaming
                    // BuyFinishMileage without updating every one of these literals leaves OK
                    // pointing at a name that no longer exists. It is called after Init, through a
                    // second GetComponent lookup.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //parapara pack2
            if (info.key.Equals("paraparapack2"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PARAO).isBuy)
                {
                    // paraparapack2 starts a new if/else-if chain that runs through pumpkinpack2,
                    // independent of the stand-alone paraparapack test. Every key literal differs,
                    // so no two blocks can match one key. Ownership again reads CHAR_PARAO, so
                    // owning that character blocks both Para Para keys with the same notice.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // Every popup in this method is parented to the same popup field. Repeated
                    // presses therefore leave several sibling popups under it, since nothing here
                    // searches for or closes an earlier one.
                    popup1.transform.parent = popup.transform;
                    // A unit local scale after parenting makes the popup inherit the parent's
                    // scale exactly, whatever compensation the parent assignment applied.
                    popup1.transform.localScale = Vector3.one;
                    // The listed codes are distinct strings, so their order affects only how many
                    // comparisons run, not which text is chosen.
                    if (Envirement.Instance.languege == "kor")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        // chisimp and chitrad are separate codes with their own strings. A value
                        // matching neither falls through to English rather than to the other
                        // code's text.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English is the catch-all, so an empty languege string lands here as
                        // well.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // Each confirmation is a fresh clone, and this method keeps no reference to
                    // popup1 once it returns. It never closes or destroys the popup itself.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // The language chain runs after the clone exists, so the popup is already
                    // parented and scaled when Init fills its text.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Compared with the notice, the confirmation fills the first argument with
                        // the price text, the second with "mileage", the sixth with icon_mileage,
                        // and ends with false. Only the fourth and fifth arguments vary by
                        // language.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Para Para Package1'를\n구입 하시겠습니까?", "Para Para Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Para Para Package1’を\n購入しますか?", "Para Para Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Para Para Package1'嗎？", "Para Para Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Para Para Package1'吗？", "Para Para Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Para Para Package1'?", "Para Para Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Para Para Package1\" kaufen", "Para Para Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Para Para Package1'", "Para Para Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Para Para Package1\"", "Para Para Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Para Para Package1\"", "Para Para Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Para Para Package1\"", "Para Para Package1", "icon_mileage", false);
                    }
                    else
                    {
                        // Any value outside the listed codes, null included, yields this English
                        // prompt, with the same price and icon arguments as every other language.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nParaPara Package1?", "Para Para Package1", "icon_mileage", false);
                    }
                    // The OK handler is wired only on the confirmation path. The already-owned
                    // notice gets none, so its button never reaches BuyFinishMileage from this
                    // method.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //moain pack1
            else if (info.key.Equals("moainpack"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MOAI).isBuy)
                {
                    // moainpack is an else-if of the chain opened by paraparapack2, so it is
                    // compared only when the key was not paraparapack2. Ownership comes from
                    // GetAvatar(CHAR_MOAI).isBuy. If GetAvatar returned null for that value,
                    // reading isBuy would throw before any popup is created.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // If the popup field is null, popup.transform throws here. The clone created
                    // on the previous line then stays in the scene unparented and uninitialised.
                    popup1.transform.parent = popup.transform;
                    // Worked case: with the parent at world scale 2, parenting leaves localScale
                    // at 0.5 to keep the clone's size. This assignment restores 1, so the popup is
                    // drawn at the parent's scale of 2, like its siblings.
                    popup1.transform.localScale = Vector3.one;
                    // GetComponent<PopupController>() in each branch returns null if the prefab
                    // lacks that component, and Init then throws a NullReferenceException. The
                    // prefab at Game/UI/Popup must carry it.
                    if (Envirement.Instance.languege == "kor")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English is the default for unknown codes. Each of the forty-eight
                        // language chains ends the same way, so the fallback language is fixed in
                        // code.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // BuyToMileage runs at most once per press, and only after ownership was ruled
                    // out. A true result is the only way to reach the Moain confirmation.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // Same ten codes as the notice chain above; any code added there needs adding
                    // here too, or this prompt will show in English.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // The price text is produced from info.mileage when the popup opens. The
                        // string passed to Init is fixed at that moment, even if info.mileage
                        // changes later.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Moain Package2'를\n구입 하시겠습니까?", "Moain Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Moain Package2’を\n購入しますか?", "Moain Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Moain Package2'嗎？", "Moain Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Moain Package2'吗？", "Moain Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Moain Package2'?", "Moain Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Moain Package2\" kaufen", "Moain Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Moain Package2'", "Moain Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Moain Package2\"", "Moain Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Moain Package2\"", "Moain Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Moain Package2\"", "Moain Package2", "icon_mileage", false);
                    }
                    else
                    {
                        // The English prompt puts the label after a line break; the fifth argument
                        // carries the same label without the question.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nMoain Package2?", "Moain Package2", "icon_mileage", false);
                    }
                    // The second GetComponent call on the same popup resolves the same
                    // PopupController that Init configured, so the OK event attaches to that
                    // initialised component.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }
            //moain pack2
            else if (info.key.Equals("moainpack2"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MOAI).isBuy)
                {
                    // moainpack2 uses the same CHAR_MOAI check as moainpack, so the two keys are
                    // blocked or allowed together. Whichever key the item carries, the notice
                    // shows the same generic already-purchased message.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // The parent assignment goes through the transform property, which keeps the
                    // world transform; that is why the scale line after it is needed.
                    popup1.transform.parent = popup.transform;
                    // Position and rotation are left as the parent assignment computed them; only
                    // scale is normalised.
                    popup1.transform.localScale = Vector3.one;
                    // languege is read through Envirement.Instance on every test, so up to ten
                    // singleton reads and comparisons run before English is reached.
                    if (Envirement.Instance.languege == "kor")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // For an unrecognised code, the English notice and the English
                        // confirmation are the two texts a player can see from this key.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // When BuyToMileage returns false, neither branch runs for this key, and the
                    // press ends with only the click sound from the start of the method.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // Same language chain as the notice, evaluated afresh for this popup.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // In the Korean prompt, \n splits the text after the quoted label and its
                        // particle, so the question forms the second line.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Moain Package1'를\n구입 하시겠습니까?", "Moain Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Moain Package1’を\n購入しますか?", "Moain Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Moain Package1'嗎？", "Moain Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Moain Package1'吗？", "Moain Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Moain Package1'?", "Moain Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Moain Package1\" kaufen", "Moain Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Moain Package1'", "Moain Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Moain Package1\"", "Moain Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Moain Package1\"", "Moain Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Moain Package1\"", "Moain Package1", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt; the same price string and icon names accompany
                        // it as in every other language.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nMoain Package1?", "Moain Package1", "icon_mileage", false);
                    }
                    // Wires OK on this Moain confirmation to BuyFinishMileage on this StoreItem's
                    // GameObject; the popup is the only route from here to that method.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            else if (info.key.Equals("snowmanpack"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_SNOWMAN).isBuy)
                {
                    // snowmanpack tests CHAR_SNOWMAN. As with every key, isBuy is read from the
                    // Envirement singleton at press time, so any change to that flag before the
                    // press is reflected here.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // Parenting under popup places the notice in the same hierarchy as every other
                    // popup this method opens.
                    popup1.transform.parent = popup.transform;
                    // Reset after parenting, not before, so it overrides the compensation the
                    // parent assignment just applied.
                    popup1.transform.localScale = Vector3.one;
                    // Exact, case-sensitive match: a trailing space or different capitalisation in
                    // languege selects English.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean notice: empty price, currency and sixth arguments, the package
                        // icon, and true as the last argument.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback for the Snowman notice; adding a language needs a
                        // branch before this one.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // Instantiated only after BuyToMileage returned true for a non-owned Snowman
                    // character; otherwise this clone is never created.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // Independent of the notice chain above: only one of the two chains runs per
                    // press, decided by the isBuy flag.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Price text from info.mileage is passed as a string; for a price of 0,
                        // the popup receives "0" like any other value.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Snowman Package2'를\n구입 하시겠습니까?", "Snowman Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Snowman Package2’を\n購入しますか?", "Snowman Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Snowman Package2'嗎？", "Snowman Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Snowman Package2'吗？", "Snowman Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Snowman Package2'?", "Snowman Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Snowman Package2\" kaufen", "Snowman Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Snowman Package2'", "Snowman Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Snowman Package2\"", "Snowman Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Snowman Package2\"", "Snowman Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Snowman Package2\"", "Snowman Package2", "icon_mileage", false);
                    }
                    else
                    {
                        // The English catch-all prompt keeps the same arguments apart from the two
                        // text strings.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nSnowman Package2?", "Snowman Package2", "icon_mileage", false);
                    }
                    // Attaching the handler after Init keeps the same order as every other
                    // confirmation block in the method.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            else if (info.key.Equals("snowmanpack2"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_SNOWMAN).isBuy)
                {
                    // snowmanpack2 shares CHAR_SNOWMAN with snowmanpack, so owning the character
                    // blocks both keys alike.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // If popup has been destroyed, Unity reports the access to its transform as an
                    // error, and the clone stays outside the popup hierarchy.
                    popup1.transform.parent = popup.transform;
                    // Forcing Vector3.one gives the notice the same local scale regardless of the
                    // prefab's stored scale.
                    popup1.transform.localScale = Vector3.one;
                    // Only the ten listed codes select a translation; anything else selects
                    // English at the end of the chain.
                    if (Envirement.Instance.languege == "kor")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        // Japanese notice; like the other languages, only the message and the
                        // short label differ from the Korean call.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English is the fallback here, as in every chain.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // The confirmation branch creates its own clone; the notice branch's clone
                    // does not exist on this path, because the else-if runs only one of them.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // Recomputed for each popup, so a change of language between presses takes
                    // effect on the next popup.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean prompt for this key; the label in the sentence and the fifth
                        // argument must be kept in step when renaming the package.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Snowman Package1'를\n구입 하시겠습니까?", "Snowman Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Snowman Package1’を\n購入しますか?", "Snowman Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Snowman Package1'嗎？", "Snowman Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Snowman Package1'吗？", "Snowman Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Snowman Package1'?", "Snowman Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Snowman Package1\" kaufen", "Snowman Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Snowman Package1'", "Snowman Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Snowman Package1\"", "Snowman Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Snowman Package1\"", "Snowman Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Snowman Package1\"", "Snowman Package1", "icon_mileage", false);
                    }
                    else
                    {
                        // English catch-all prompt with the shared price and mileage icon.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nSnowman Package1?", "Snowman Package1", "icon_mileage", false);
                    }
                    // The string "BuyFinishMileage" is identical in all twenty-four confirmation
                    // blocks; a rename must update every copy.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //cityball pack1
            else if (info.key.Equals("cityballpack"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_CITYBALL).isBuy)
                {
                    // cityballpack tests CHAR_CITYBALL. Being inside the else-if chain, it is
                    // skipped once an earlier key in the chain has matched.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // All notices and confirmations become children of the same popup transform;
                    // their sibling order follows creation order.
                    popup1.transform.parent = popup.transform;
                    // Example: under a parent at world scale 0.25, parenting sets localScale to 4.
                    // Resetting to 1 makes the popup a quarter size in world space, matching its
                    // parent.
                    popup1.transform.localScale = Vector3.one;
                    // Strings are compared by value with ==, not by reference, so a languege value
                    // built at runtime still matches the literal codes.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Notice arguments for Korean; the true flag is common to every notice in
                        // this method.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback; null languege reaches here because each == comparison
                        // with null is false.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // The City Ball confirmation appears only when BuyToMileage returned true; the
                    // ownership test before it was false.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // Same ten-way chain as in the notice, evaluated again for this prompt.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // The price string comes first in the arguments and the mileage icon name
                        // sixth; the pair is the same in all languages.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'City Ball Package2'를\n구입 하시겠습니까?", "City Ball Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘City Ball Package2’を\n購入しますか?", "City Ball Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'City Ball Package2'嗎？", "City Ball Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'City Ball Package2'吗？", "City Ball Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'City Ball Package2'?", "City Ball Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        // German prompt; the \" escapes put literal double quotes around the
                        // label.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"City Ball Package2\" kaufen", "City Ball Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'City Ball Package2'", "City Ball Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"City Ball Package2\"", "City Ball Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"City Ball Package2\"", "City Ball Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"City Ball Package2\"", "City Ball Package2", "icon_mileage", false);
                    }
                    else
                    {
                        // The English prompt is used for all unlisted codes.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nCity Ball Package2?", "City Ball Package2", "icon_mileage", false);
                    }
                    // Connects OK to BuyFinishMileage on this object; pressing OK is what
                    // completes the City Ball purchase, not this method.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //cityball pack2
            else if (info.key.Equals("cityballpack2"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_CITYBALL).isBuy)
                {
                    // cityballpack2 shares CHAR_CITYBALL with cityballpack, so either key shows
                    // the notice once that character is owned.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // A null popup field makes this line throw, leaving the clone unparented.
                    popup1.transform.parent = popup.transform;
                    // Needed after every parent assignment in this method, because each one
                    // preserves world scale.
                    popup1.transform.localScale = Vector3.one;
                    // languege is compared against fixed codes; unlisted values use English.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean notice for City Ball; same arguments as every other notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // The catch-all English notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // A confirmation clone is created only on this path; when BuyToMileage returns
                    // false, the press shows nothing.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // The chain mirrors the notice chain exactly; both must gain or lose a
                    // language together.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // info.mileage is read here, not cached, so the prompt shows whatever
                        // value info holds at press time.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'City Ball Package1'를\n구입 하시겠습니까?", "City Ball Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘City Ball Package1’を\n購入しますか?", "City Ball Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'City Ball Package1'嗎？", "City Ball Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'City Ball Package1'吗？", "City Ball Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'City Ball Package1'?", "City Ball Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"City Ball Package1\" kaufen", "City Ball Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'City Ball Package1'", "City Ball Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"City Ball Package1\"", "City Ball Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"City Ball Package1\"", "City Ball Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"City Ball Package1\"", "City Ball Package1", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt for City Ball.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nCity Ball Package1?", "City Ball Package1", "icon_mileage", false);
                    }
                    // OK on this popup calls BuyFinishMileage by name on the StoreItem's
                    // GameObject.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //pierroll pack1
            else if (info.key.Equals("pierrollpack"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PIERROT).isBuy)
                {
                    // pierrollpack tests CHAR_PIERROT. The key says pierroll and the enum says
                    // PIERROT, so a search by one spelling will not find the other.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // The clone becomes a child of popup, sharing its layout and visibility with
                    // every other popup opened here.
                    popup1.transform.parent = popup.transform;
                    // Guarantees unit local scale whatever the parent's world scale was when the
                    // parent was assigned.
                    popup1.transform.localScale = Vector3.one;
                    // An ordinal comparison means no culture rules apply; "kor" matches only that
                    // exact lower-case text.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // The Korean notice uses the same third argument as the confirmation, so
                        // both popups show the package icon.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback notice for Pierroll.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // Only reached when Pierroll is unowned and BuyToMileage succeeded; both
                    // conditions are evaluated in that order.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // The confirmation's language chain lists the same codes in the same order as
                    // the notice's.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // The Korean Pierroll prompt; the \n keeps the question on its own line.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Pierroll Package2'를\n구입 하시겠습니까?", "Pierroll Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Pierroll Package2’を\n購入しますか?", "Pierroll Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Pierroll Package2'嗎？", "Pierroll Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Pierroll Package2'吗？", "Pierroll Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Pierroll Package2'?", "Pierroll Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Pierroll Package2\" kaufen", "Pierroll Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Pierroll Package2'", "Pierroll Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Pierroll Package2\"", "Pierroll Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        // Spanish prompt; the inner quotes are escaped so they render literally
                        // around the label.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Pierroll Package2\"", "Pierroll Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Pierroll Package2\"", "Pierroll Package2", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nPierroll Package2?", "Pierroll Package2", "icon_mileage", false);
                    }
                    // Without this call the popup would have no OK handler, and BuyFinishMileage
                    // would never run for this purchase.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //pierroll pack2
            else if (info.key.Equals("pierrollpack2"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PIERROT).isBuy)
                {
                    // pierrollpack2 reads the same CHAR_PIERROT flag as pierrollpack, so both keys
                    // share one ownership state.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // Parenting keeps the world transform; the following scale line compensates.
                    popup1.transform.parent = popup.transform;
                    // Reset to Vector3.one: a parent at world scale 0.8 would otherwise leave
                    // localScale at 1.25.
                    popup1.transform.localScale = Vector3.one;
                    // Exact match on ten codes, English otherwise.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean notice for the second Pierroll key, identical to the first key's
                        // notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // The confirmation is cloned afresh, even if an earlier confirmation from a
                    // previous press is still open.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // Selection is repeated per popup; no language result is cached between the
                    // two chains.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean prompt with price text, "mileage" tag and icon_mileage, as in
                        // every confirmation.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Pierroll Package1'를\n구입 하시겠습니까?", "Pierroll Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Pierroll Package1’を\n購入しますか?", "Pierroll Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Pierroll Package1'嗎？", "Pierroll Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Pierroll Package1'吗？", "Pierroll Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Pierroll Package1'?", "Pierroll Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Pierroll Package1\" kaufen", "Pierroll Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Pierroll Package1'", "Pierroll Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Pierroll Package1\"", "Pierroll Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Pierroll Package1\"", "Pierroll Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Pierroll Package1\"", "Pierroll Package1", "icon_mileage", false);
                    }
                    else
                    {
                        // English catch-all prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nPierroll Package1?", "Pierroll Package1", "icon_mileage", false);
                    }
                    // The handler is registered after Init on the same component; this order is
                    // followed in every confirmation block.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //pumpkin pack1
            else if (info.key.Equals("pumpkinpack"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PUMPKIN).isBuy)
                {
                    // pumpkinpack tests CHAR_PUMPKIN and is the second-to-last key in the chain
                    // that started at paraparapack2.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // The popup field must reference a live object; otherwise this assignment
                    // throws and the clone is left at the scene root.
                    popup1.transform.parent = popup.transform;
                    // Unit local scale means the popup is sized purely by its parent's scale.
                    popup1.transform.localScale = Vector3.one;
                    // A languege of "Kor" or "kor " with a space matches no branch and shows
                    // English.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // The notice passes empty strings for price, currency tag and sixth
                        // argument; the confirmation fills them.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback notice for Pumpkin.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // The mileage check passed, so the confirmation popup is built here; nothing
                    // else in this method reacts to BuyToMileage's result.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // The chain runs on the same singleton value used for the notice chain.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean prompt; the price text is info.mileage's ToString, with no
                        // currency symbol added here.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Pumpkin Package2'를\n구입 하시겠습니까?", "Pumpkin Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Pumpkin Package2’を\n購入しますか?", "Pumpkin Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Pumpkin Package2'嗎？", "Pumpkin Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Pumpkin Package2'吗？", "Pumpkin Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Pumpkin Package2'?", "Pumpkin Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Pumpkin Package2\" kaufen", "Pumpkin Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Pumpkin Package2'", "Pumpkin Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Pumpkin Package2\"", "Pumpkin Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Pumpkin Package2\"", "Pumpkin Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Pumpkin Package2\"", "Pumpkin Package2", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nPumpkin Package2?", "Pumpkin Package2", "icon_mileage", false);
                    }
                    // OK on this popup is the only path from this method to BuyFinishMileage for
                    // the Pumpkin package.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }
            //pumpkin pack2
            else if (info.key.Equals("pumpkinpack2"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PUMPKIN).isBuy)
                {
                    // pumpkinpack2 ends the chain begun at paraparapack2; an unmatched key falls
                    // out of the chain here and is then tested by the anubizu ifs below.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // Parents the clone under popup with the world transform preserved.
                    popup1.transform.parent = popup.transform;
                    // Normalises the scale that parenting adjusted.
                    popup1.transform.localScale = Vector3.one;
                    // Ten fixed codes; the order matters only for the number of comparisons.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean notice for the second Pumpkin key, sharing the CHAR_PUMPKIN
                        // ownership check.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English notice fallback.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // Confirmation for pumpkinpack2, reached only after the ownership test failed
                    // and BuyToMileage returned true.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // Same ten language codes as the notice; keep the two chains aligned.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean prompt; only the label differs from the other Pumpkin key's
                        // prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Pumpkin Package1'를\n구입 하시겠습니까?", "Pumpkin Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Pumpkin Package1’を\n購入しますか?", "Pumpkin Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Pumpkin Package1'嗎？", "Pumpkin Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Pumpkin Package1'吗？", "Pumpkin Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Pumpkin Package1'?", "Pumpkin Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Pumpkin Package1\" kaufen", "Pumpkin Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Pumpkin Package1'", "Pumpkin Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Pumpkin Package1\"", "Pumpkin Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Pumpkin Package1\"", "Pumpkin Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Pumpkin Package1\"", "Pumpkin Package1", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nPumpkin Package1?", "Pumpkin Package1", "icon_mileage", false);
                    }
                    // Wires OK to BuyFinishMileage; the string must match that method's name
                    // exactly.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //anubizu pack1
            if (info.key.Equals("anubizupack"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_ANUBIZU).isBuy)
                {
                    // anubizupack sits in a stand-alone if after the first chain, so it is still
                    // compared even when an earlier chain key matched; a match is impossible then,
                    // because the literals differ. Ownership reads CHAR_ANUBIZU.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // The notice joins the popup hierarchy like all the others.
                    popup1.transform.parent = popup.transform;
                    // Without this reset, a parent at world scale 0.5 would leave the popup at
                    // localScale 2.
                    popup1.transform.localScale = Vector3.one;
                    // Case-sensitive code match; English on no match.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean notice for Anubizu; arguments shared with every notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // Built only for an unowned Anubizu when BuyToMileage returns true.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // The same ten codes select the prompt.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean Anubizu prompt with the shared price and icon arguments.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Anubizu Package2'를\n구입 하시겠습니까?", "Anubizu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Anubizu Package2’を\n購入しますか?", "Anubizu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Anubizu Package2'嗎？", "Anubizu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Anubizu Package2'吗？", "Anubizu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Anubizu Package2'?", "Anubizu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Anubizu Package2\" kaufen", "Anubizu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Anubizu Package2'", "Anubizu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Anubizu Package2\"", "Anubizu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Anubizu Package2\"", "Anubizu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        // Russian prompt; Cyrillic literals must stay intact in the file encoding,
                        // and the quotes are escaped.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Anubizu Package2\"", "Anubizu Package2", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nAnubizu Package2?", "Anubizu Package2", "icon_mileage", false);
                    }
                    // OK triggers BuyFinishMileage on this object.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }
            //anubizu pack2
            if (info.key.Equals("anubizupack2"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_ANUBIZU).isBuy)
                {
                    // anubizupack2 opens a second if/else-if chain that runs to witchbikipack2. It
                    // reads the same CHAR_ANUBIZU flag as anubizupack.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // Parenting preserves the world transform; scale is corrected next.
                    popup1.transform.parent = popup.transform;
                    // Unit local scale so the popup follows its parent's scale.
                    popup1.transform.localScale = Vector3.one;
                    // Unlisted languege values show English.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean notice, identical for both Anubizu keys.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English notice fallback.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // The confirmation clone for anubizupack2, created only after BuyToMileage
                    // returned true.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // The prompt's language is chosen independently of any earlier popup.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean prompt; info.mileage supplies the price shown.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Anubizu Package1'를\n구입 하시겠습니까?", "Anubizu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Anubizu Package1’を\n購入しますか?", "Anubizu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Anubizu Package1'嗎？", "Anubizu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Anubizu Package1'吗？", "Anubizu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Anubizu Package1'?", "Anubizu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Anubizu Package1\" kaufen", "Anubizu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Anubizu Package1'", "Anubizu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Anubizu Package1\"", "Anubizu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Anubizu Package1\"", "Anubizu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Anubizu Package1\"", "Anubizu Package1", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nAnubizu Package1?", "Anubizu Package1", "icon_mileage", false);
                    }
                    // Registers BuyFinishMileage as the OK action for this popup.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //totemi pack1
            else if (info.key.Equals("totemipack"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_TOMTEMI).isBuy)
                {
                    // totemipack, an else-if of the anubizupack2 chain, reads CHAR_TOMTEMI; the
                    // key and the enum spell the name differently.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // The notice is parented under popup like all others.
                    popup1.transform.parent = popup.transform;
                    // Worked case: a parent at world scale 1 leaves localScale unchanged by
                    // parenting; this line still forces exactly 1.
                    popup1.transform.localScale = Vector3.one;
                    // Exact ordinal comparison of languege against each code.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean notice with the shared package icon.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // Confirmation for Totemi, gated by BuyToMileage after the ownership check.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // The same language list as the notice chain.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean prompt; the fifth argument repeats the package label.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Totemi Package2'를\n구입 하시겠습니까?", "Totemi Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Totemi Package2’を\n購入しますか?", "Totemi Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Totemi Package2'嗎？", "Totemi Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Totemi Package2'吗？", "Totemi Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Totemi Package2'?", "Totemi Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Totemi Package2\" kaufen", "Totemi Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Totemi Package2'", "Totemi Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Totemi Package2\"", "Totemi Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Totemi Package2\"", "Totemi Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Totemi Package2\"", "Totemi Package2", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nTotemi Package2?", "Totemi Package2", "icon_mileage", false);
                    }
                    // OK is bound by name to BuyFinishMileage on this object.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //totemi pack2
            else if (info.key.Equals("totemipack2"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_TOMTEMI).isBuy)
                {
                    // totemipack2 shares the CHAR_TOMTEMI flag with totemipack.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // If popup is null, this throws after the clone already exists.
                    popup1.transform.parent = popup.transform;
                    // Reset after parenting for a consistent unit local scale.
                    popup1.transform.localScale = Vector3.one;
                    // English for any unlisted code.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean Totemi notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // Built for the second Totemi key when BuyToMileage returns true.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // The prompt's language chain matches the notice's.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean prompt with price and mileage icon.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Totemi Package1'를\n구입 하시겠습니까?", "Totemi Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Totemi Package1’を\n購入しますか?", "Totemi Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Totemi Package1'嗎？", "Totemi Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Totemi Package1'吗？", "Totemi Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Totemi Package1'?", "Totemi Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Totemi Package1\" kaufen", "Totemi Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Totemi Package1'", "Totemi Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Totemi Package1\"", "Totemi Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Totemi Package1\"", "Totemi Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Totemi Package1\"", "Totemi Package1", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nTotemi Package1?", "Totemi Package1", "icon_mileage", false);
                    }
                    // BuyFinishMileage runs only when OK on this popup is pressed.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //pengu pack1
            else if (info.key.Equals("pengupack"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PENGUIN).isBuy)
                {
                    // pengupack reads CHAR_PENGUIN; the key's short form and the enum name differ.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // The notice becomes a child of popup.
                    popup1.transform.parent = popup.transform;
                    // Reset after parenting; otherwise the parent's scale would be compensated
                    // away.
                    popup1.transform.localScale = Vector3.one;
                    // Ordinal, case-sensitive code match.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean notice for Pengu.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // Pengu confirmation, created only when ownership is false and BuyToMileage is
                    // true.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // Same ten codes as the notice chain.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean prompt with the price from info.mileage.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Pengu Package2'를\n구입 하시겠습니까?", "Pengu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Pengu Package2’を\n購入しますか?", "Pengu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Pengu Package2'嗎？", "Pengu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Pengu Package2'吗？", "Pengu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Pengu Package2'?", "Pengu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Pengu Package2\" kaufen", "Pengu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Pengu Package2'", "Pengu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Pengu Package2\"", "Pengu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Pengu Package2\"", "Pengu Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Pengu Package2\"", "Pengu Package2", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nPengu Package2?", "Pengu Package2", "icon_mileage", false);
                    }
                    // OK invokes BuyFinishMileage on this StoreItem's GameObject.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //pengu pack2
            else if (info.key.Equals("pengupack2"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_PENGUIN).isBuy)
                {
                    // pengupack2 reads the same CHAR_PENGUIN flag as pengupack.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // Parenting keeps the world transform; the next line fixes scale.
                    popup1.transform.parent = popup.transform;
                    // Unit local scale under popup.
                    popup1.transform.localScale = Vector3.one;
                    // Unlisted codes fall through to English.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean notice for the second Pengu key.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // Confirmation clone for pengupack2 after BuyToMileage succeeded.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // Re-evaluated for this popup.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean prompt carrying the price and mileage icon.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Pengu Package1'를\n구입 하시겠습니까?", "Pengu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Pengu Package1’を\n購入しますか?", "Pengu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Pengu Package1'嗎？", "Pengu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Pengu Package1'吗？", "Pengu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Pengu Package1'?", "Pengu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Pengu Package1\" kaufen", "Pengu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Pengu Package1'", "Pengu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Pengu Package1\"", "Pengu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Pengu Package1\"", "Pengu Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Pengu Package1\"", "Pengu Package1", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nPengu Package1?", "Pengu Package1", "icon_mileage", false);
                    }
                    // Connects OK to BuyFinishMileage for the Pengu purchase.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //minipuggy pack1
            else if (info.key.Equals("minipuggypack"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MINIFUGGY).isBuy)
                {
                    // minipuggypack reads CHAR_MINIFUGGY; the key and the enum spell the name
                    // differently, so searches need both spellings.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // The notice is parented under popup.
                    popup1.transform.parent = popup.transform;
                    // Example: a parent at world scale 0.1 would leave localScale at 10 after
                    // parenting; this restores 1.
                    popup1.transform.localScale = Vector3.one;
                    // Exact code comparison; English otherwise.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean Mini Puggy notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // Mini Puggy confirmation, gated by BuyToMileage.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // Same codes, same order as the notice.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean prompt with the shared price argument.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Mini Puggy Package2'를\n구입 하시겠습니까?", "Mini Puggy Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Mini Puggy Package2’を\n購入しますか?", "Mini Puggy Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Mini Puggy Package2'嗎？", "Mini Puggy Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Mini Puggy Package2'吗？", "Mini Puggy Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Mini Puggy Package2'?", "Mini Puggy Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Mini Puggy Package2\" kaufen", "Mini Puggy Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Mini Puggy Package2'", "Mini Puggy Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Mini Puggy Package2\"", "Mini Puggy Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Mini Puggy Package2\"", "Mini Puggy Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Mini Puggy Package2\"", "Mini Puggy Package2", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nMini Puggy Package2?", "Mini Puggy Package2", "icon_mileage", false);
                    }
                    // OK calls BuyFinishMileage by name.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //minipuggy pack2
            else if (info.key.Equals("minipuggypack2"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MINIFUGGY).isBuy)
                {
                    // minipuggypack2 shares the CHAR_MINIFUGGY flag with minipuggypack.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // The clone joins the popup hierarchy.
                    popup1.transform.parent = popup.transform;
                    // Unit local scale after parenting.
                    popup1.transform.localScale = Vector3.one;
                    // Unlisted codes show English.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean notice for the second Mini Puggy key.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // Built after BuyToMileage returned true for an unowned Mini Puggy.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // The language chain for this prompt.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean prompt with price and mileage icon.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Mini Puggy Package1'를\n구입 하시겠습니까?", "Mini Puggy Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Mini Puggy Package1’を\n購入しますか?", "Mini Puggy Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Mini Puggy Package1'嗎？", "Mini Puggy Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Mini Puggy Package1'吗？", "Mini Puggy Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Mini Puggy Package1'?", "Mini Puggy Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Mini Puggy Package1\" kaufen", "Mini Puggy Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Mini Puggy Package1'", "Mini Puggy Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Mini Puggy Package1\"", "Mini Puggy Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Mini Puggy Package1\"", "Mini Puggy Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Mini Puggy Package1\"", "Mini Puggy Package1", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nMini Puggy Package1?", "Mini Puggy Package1", "icon_mileage", false);
                    }
                    // OK leads to BuyFinishMileage on this object.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //magicpola pack1
            else if (info.key.Equals("magicpolapack"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MAGICIANPOLA).isBuy)
                {
                    // magicpolapack reads CHAR_MAGICIANPOLA; the key's short form differs from the
                    // enum name.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // The notice is parented under popup.
                    popup1.transform.parent = popup.transform;
                    // Reset after parenting to unit local scale.
                    popup1.transform.localScale = Vector3.one;
                    // Case-sensitive code match.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean Magic Pola notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // Confirmation for Magic Pola after BuyToMileage returned true.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // Same ten codes.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean prompt with the info.mileage price text.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Magic Pola Package2'를\n구입 하시겠습니까?", "Magic Pola Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Magic Pola Package2’を\n購入しますか?", "Magic Pola Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Magic Pola Package2'嗎？", "Magic Pola Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Magic Pola Package2'吗？", "Magic Pola Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Magic Pola Package2'?", "Magic Pola Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Magic Pola Package2\" kaufen", "Magic Pola Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Magic Pola Package2'", "Magic Pola Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Magic Pola Package2\"", "Magic Pola Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Magic Pola Package2\"", "Magic Pola Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Magic Pola Package2\"", "Magic Pola Package2", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nMagic Pola Package2?", "Magic Pola Package2", "icon_mileage", false);
                    }
                    // OK bound to BuyFinishMileage.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //magicpola pack2
            else if (info.key.Equals("magicpolapack2"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_MAGICIANPOLA).isBuy)
                {
                    // magicpolapack2 uses the same CHAR_MAGICIANPOLA flag as magicpolapack.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // Parenting keeps the world transform.
                    popup1.transform.parent = popup.transform;
                    // Scale normalised to one.
                    popup1.transform.localScale = Vector3.one;
                    // English for unlisted codes.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean notice for the second Magic Pola key.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // Confirmation clone after the mileage check passed.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // Language chain for this prompt.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean prompt with the shared price and icon arguments.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Magic Pola Package1'를\n구입 하시겠습니까?", "Magic Pola Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Magic Pola Package1’を\n購入しますか?", "Magic Pola Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Magic Pola Package1'嗎？", "Magic Pola Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Magic Pola Package1'吗？", "Magic Pola Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Magic Pola Package1'?", "Magic Pola Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Magic Pola Package1\" kaufen", "Magic Pola Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Magic Pola Package1'", "Magic Pola Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Magic Pola Package1\"", "Magic Pola Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Magic Pola Package1\"", "Magic Pola Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Magic Pola Package1\"", "Magic Pola Package1", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nMagic Pola Package1?", "Magic Pola Package1", "icon_mileage", false);
                    }
                    // OK calls BuyFinishMileage.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //witchbiki pack1
            else if (info.key.Equals("witchbikipack"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_WITCHBIKI).isBuy)
                {
                    // witchbikipack reads CHAR_WITCHBIKI and is the second-to-last key in the
                    // chain started at anubizupack2.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // The notice is parented under popup.
                    popup1.transform.parent = popup.transform;
                    // Unit local scale so the popup follows its parent.
                    popup1.transform.localScale = Vector3.one;
                    // Exact, ordinal code comparison.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean Witch Biki notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // Witch Biki confirmation, created only when BuyToMileage returns true.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // Same codes as the notice chain.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean prompt with the price from info.mileage.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Witch Biki Package2'를\n구입 하시겠습니까?", "Witch Biki Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Witch Biki Package2’を\n購入しますか?", "Witch Biki Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Witch Biki Package2'嗎？", "Witch Biki Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Witch Biki Package2'吗？", "Witch Biki Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Witch Biki Package2'?", "Witch Biki Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Witch Biki Package2\" kaufen", "Witch Biki Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Witch Biki Package2'", "Witch Biki Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Witch Biki Package2\"", "Witch Biki Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Witch Biki Package2\"", "Witch Biki Package2", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Witch Biki Package2\"", "Witch Biki Package2", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nWitch Biki Package2?", "Witch Biki Package2", "icon_mileage", false);
                    }
                    // OK invokes BuyFinishMileage on this object.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }

            //witchbiki pack2
            else if (info.key.Equals("witchbikipack2"))
            {
                //이미 구매함
                if (Envirement.Instance.GetAvatar(Envirement.CharacterInfo.CHAR_WITCHBIKI).isBuy)
                {
                    // witchbikipack2 is the last key tested. An unmatched duty item leaves the
                    // method after this test with only the click sound; the CHAR_WITCHBIKI flag is
                    // shared with witchbikipack.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    // Parented under popup like every other popup.
                    popup1.transform.parent = popup.transform;
                    // Reset after parenting; a parent at world scale 0.5 would otherwise leave
                    // localScale at 2.
                    popup1.transform.localScale = Vector3.one;
                    // The final language chain for notices; English catches any unlisted code.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean notice for the second Witch Biki key.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "이미 구매하신 상품입니다.", "구매불가", "", true);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "すでに購入した商品です。", "購入不可", "", true);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已經購買過的商品。", "不可購買", "", true);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "已经购买过的商品。", "不可购买", "", true);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Vous avez déjà acheté cet article.", "Indisponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Sie haben diesen Gegenstand bereits gekauft.", "Nicht verfügbar", "", true);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Hai già acquistato questo articolo.", "Non disponibile", "", true);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Você já comprou este item.", "Indisponível", "", true);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Tú ya has comprado esta unidad.", "No disponible", "", true);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "Вы уже приобрели этот предмет.", "Недоступно", "", true);
                    }
                    else
                    {
                        // English fallback notice.
                        popup1.GetComponent<PopupController>().Init("", "", "icon_popup_package", "You already purchased this item.", "Unavailable", "", true);
                    }
                }
                else if (BuyToMileage())
                {
                    // The last confirmation block, built only after ownership was ruled out and
                    // BuyToMileage returned true.
                    GameObject popup1 = Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)) as GameObject);
                    popup1.transform.parent = popup.transform;
                    popup1.transform.localScale = Vector3.one;
                    // Same ten codes as every chain above.
                    if (Envirement.Instance.languege == "kor")
                    {
                        // Korean prompt with price text and mileage icon.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "'Witch Biki Package1'를\n구입 하시겠습니까?", "Witch Biki Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘Witch Biki Package1’を\n購入しますか?", "Witch Biki Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chitrad")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "確定購買\n'Witch Biki Package1'嗎？", "Witch Biki Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "chisimp")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "‘确定购买\n'Witch Biki Package1'吗？", "Witch Biki Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "frn")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Voulez-vous acheter 'Witch Biki Package1'?", "Witch Biki Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ger")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Möchten Sie \"Witch Biki Package1\" kaufen", "Witch Biki Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "ital")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Vuoi acquistare 'Witch Biki Package1'", "Witch Biki Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "por")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Você gostaria de comprar \"Witch Biki Package1\"", "Witch Biki Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "span")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "¿Deseas comprar \"Witch Biki Package1\"", "Witch Biki Package1", "icon_mileage", false);
                    }
                    else if (Envirement.Instance.languege == "rus")
                    {
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Вы хотите приобрести \"Witch Biki Package1\"", "Witch Biki Package1", "icon_mileage", false);
                    }
                    else
                    {
                        // English fallback prompt.
                        popup1.GetComponent<PopupController>().Init(info.mileage.ToString(), "mileage", "icon_popup_package", "Would you like to purchase\nWitch Biki Package1?", "Witch Biki Package1", "icon_mileage", false);
                    }
                    // OK on this popup calls BuyFinishMileage by name on this StoreItem's
                    // GameObject, completing the pattern shared by all twenty-four confirmation
                    // blocks.
                    popup1.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinishMileage");
                }
            }
        } //패키지 구매
    }
}
