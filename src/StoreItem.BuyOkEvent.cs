/*
 * Confirms a purchase from a store entry and acts on the entry's category, but only after Buy()
 * reports success. Gem entries start a real-money purchase. They show a busy indicator and pass a
 * literal store product ID, picked by the entry's key, to inapp. If inapp is missing or not ready,
 * they finish at once on non-phone platforms and start FailIAP on phones. Item, heart and duty
 * entries instead spawn a popup under the popup root, fill it with localized text picked by
 * Envirement.Instance.languege, and point its OK action back at BuyFinish on this object.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class StoreItem : MonoBehaviour
{

	/// <summary>
	/// Runs in a fixed order: click sound, then Buy() as the single gate, then the one category
	/// branch that matches. It returns nothing, so the result shows only through side effects: a
	/// store request, a FailIAP coroutine, an immediate BuyFinish, or a popup whose OK action is
	/// wired to BuyFinish. For item, heart and duty entries, BuyFinish is not called here at all.
	/// It is left to the player's second confirmation in the spawned popup, so a purchase of those
	/// kinds needs two OK presses in total.
	/// </summary>
	public void BuyOkEvent()
	{
		// The click sound plays before Buy() is checked, so the player hears it even when the
		// purchase is then refused. FindGameObjectWithTag returns null when no active object
		// carries the SFX tag, and GetComponent on null throws here. That would stop the whole
		// method before Buy() runs, so the scene must hold an active object tagged SFX with an
		// SFXController on it.
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true, 0.0f);

		// Buy() gates every category. When it returns false, the method ends right after the
		// sound, with no indicator, store request or popup. Comparing its result to true is the
		// same as testing the bool directly.
		if (Buy() == true)
		{
			// Gems go through the in-app store object rather than a confirmation popup. So this
			// branch wires no OK event and calls BuyFinish itself only on the non-phone fallback
			// below.
			if(info.category == StoreItemInfo.Category.CATEGORY_GEM)
			{
				// The indicator is turned on before any store work so it is visible while the
				// purchase is pending. On the store path and the FailIAP path, this method never
				// turns it off again. Only the non-phone fallback below clears it.
				SetIndicator(true, 50.0f);

				// The null test comes first so the || short-circuits and IsInit is never called on
				// a missing inapp. "No store object" and "store object not ready" take the same
				// fallback route.
				if(inapp == null || inapp.IsInit() == false)
				{
					// Application.platform reports an editor value inside the Unity Editor, which
					// is neither IPhonePlayer nor Android. So editor play and desktop builds land
					// in this first branch, while iPhone and Android builds without a ready store
					// go to FailIAP instead.
					if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
					{
						// With no usable store on a non-phone platform, the purchase completes at
						// once. BuyFinish is called directly with no store transaction, so gem
						// purchases on these platforms finish without any product request.
						BuyFinish();
						// Cleared right after BuyFinish because no store request was made on this
						// path, so nothing else here would turn the indicator off.
						SetIndicator(false, 5.0f);
					}
					else
					{
						// Started by name, so FailIAP must be a coroutine method on this same
						// MonoBehaviour. Renaming it still compiles but fails at runtime. The
						// string form also means StopCoroutine("FailIAP") can stop it by the same
						// name. The indicator set above is left on here.
						StartCoroutine("FailIAP");
					}
				}
				else
				{
					// With a ready store, the key selects the product through an exact,
					// case-sensitive string.Equals chain over twelve gem keys. Each key maps to
					// one literal ID ending in the same number. For example, key gem_94 fails the
					// first two tests, matches the third, and sends the ID ending in _Gem_94.
					// info.key must not be null, or the first Equals call throws. Adding a gem
					// entry means adding a branch here.
					if (info.key.Equals("gem_20") == true)
					{
						// This method calls BuyProductID and moves on. On this path it neither
						// calls BuyFinish nor clears the indicator itself.
						inapp.BuyProductID("FloatyBalloon_Gem_20");
					}
					else if (info.key.Equals("gem_45") == true)
					{
						inapp.BuyProductID("FloatyBalloon_Gem_45");
					}
					else if (info.key.Equals("gem_94") == true)
					{
						inapp.BuyProductID("FloatyBalloon_Gem_94");
					}
					else if (info.key.Equals("gem_196") == true)
					{
						inapp.BuyProductID("FloatyBalloon_Gem_196");
					}
					else if (info.key.Equals("gem_410") == true)
					{
						inapp.BuyProductID("FloatyBalloon_Gem_410");
					}
					else if (info.key.Equals("gem_640") == true)
					{
						inapp.BuyProductID("FloatyBalloon_Gem_640");
					}
					else if (info.key.Equals("gem_850") == true)
					{
						inapp.BuyProductID("FloatyBalloon_Gem_850");
					}
					else if (info.key.Equals("gem_1220") == true)
					{
						inapp.BuyProductID("FloatyBalloon_Gem_1220");
					}
					else if (info.key.Equals("gem_1590") == true)
					{
						inapp.BuyProductID("FloatyBalloon_Gem_1590");
					}
					else if (info.key.Equals("gem_1960") == true)
					{
						inapp.BuyProductID("FloatyBalloon_Gem_1960");
					}
					else if (info.key.Equals("gem_2330") == true)
					{
						inapp.BuyProductID("FloatyBalloon_Gem_2330");
					}
					else if (info.key.Equals("gem_3200") == true)
					{
						// The last of the twelve mapped keys; any other gem key sends no product
						// request from here.
						inapp.BuyProductID("FloatyBalloon_Gem_3200");
					}
				}
			}

			// This is a separate if rather than else-if. A gem entry still cannot match here,
			// because category holds a single enum value. The same holds for the heart and duty
			// checks below, so at most one category block runs per call.
			if (info.category == StoreItemInfo.Category.CATEGORY_ITEM)
			{
				// Item entries use their own prefab; heart and duty entries share Game/UI/Popup.
				// Resources.Load looks up the path under Resources folders and returns null if the
				// asset is missing, and Instantiate then throws, so this string must match the
				// asset's location. The cast is needed because this overload of Load returns
				// Object.
				GameObject popupobj = (GameObject)Instantiate(Resources.Load("Game/UI/Popup_itemstore", typeof(GameObject)));
				// Assigning transform.parent keeps the popup's world position and adjusts its
				// local scale to keep the previous world scale. The next line undoes that scale
				// change.
				popupobj.transform.parent = popup.transform;
				// Resetting local scale to one after reparenting lets the popup take its size from
				// the parent's scaling, instead of keeping the compensating scale the reparent
				// produced.
				popupobj.transform.localScale = Vector3.one;
				// Each item family has a base key plus x6 and x13 variants. All three share one
				// icon and text, and only the price text from info.money differs between them. A
				// key outside the six families matches no branch and skips Init, but still gets
				// the OK event wired at the end, so a new item key needs its own branch here.
				if (info.key.Equals("itemshield") || info.key.Equals("itemshieldx6") || info.key.Equals("itemshieldx13"))
				{
					// Compares Envirement.Instance.languege against fixed codes; any unmatched
					// value, including null, falls to the English else branch. The singleton is
					// read again at each comparison, so it must exist before this runs. Every Init
					// call keeps one layout: price text from info.money, an empty string, the icon
					// sprite name, a description, a short label, another empty string, and false.
					// Only the description and label are translated.
					if (Envirement.Instance.languege == "kor") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_shield", "방해물로부터 10초간\n풍선을 보호해 줍니다.", "실드", string.Empty, false);
					} else if (Envirement.Instance.languege == "jap") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty,"icon_shield","障害物から10秒間風船を保護してくれます。", "シールド", string.Empty, false);
					} else if (Envirement.Instance.languege == "chitrad") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty,"icon_shield","躲避妨礙物保護氣球10秒", "盾牌", string.Empty, false);
					} else if (Envirement.Instance.languege == "chisimp") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty,"icon_shield","躲避妨碍物保护气球10秒", "盾牌", string.Empty, false);
					} else if (Envirement.Instance.languege == "frn") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_shield", "Protège le ballon des obstacles pendant 10 secondes", "Bouclier", string.Empty, false);
					} else if (Envirement.Instance.languege == "ger") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_shield", "Schützt den Ballon vor Hindernissen für 10 Sekunden", "Schild", string.Empty, false);
					} else if (Envirement.Instance.languege == "ital") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_shield", "Protegge il pallone da ostacoli per 10 secondi", "Scudo", string.Empty, false);
					} else if (Envirement.Instance.languege == "por") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_shield", "Protege o balão de obstáculos por 10 segundos", "Escudo", string.Empty, false);
					} else if (Envirement.Instance.languege == "span") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_shield", "Proteje el globo contra los obstáculos por 10 segundos", "Escudo", string.Empty, false);
					} else if (Envirement.Instance.languege == "rus") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_shield", "Защищает воздушный шар от препятствий в течение 10 секунд", "Щит", string.Empty, false);
					} else {
						// English fallback for every language code not listed above, including a
						// null or empty languege.
						popupobj.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_shield", "Protects the balloon from obstacles for 10 seconds.", "Shield", string.Empty, false);
					}
				}
				else if (info.key.Equals("itembooster") || info.key.Equals("itemboosterx6") || info.key.Equals("itemboosterx13")) 
				{
					// Booster version of the same eleven-way switch, using icon_booster in every
					// branch. Each branch holds its own full literal text, so a wording change has
					// to be made in all eleven.
					if (Envirement.Instance.languege == "kor") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_booster", "풍선의 이동 속도가 10초간\n2배 증가 합니다.", "부스터", string.Empty, false);
					} else if (Envirement.Instance.languege == "jap") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_booster", "風船の移動速度が10秒間2倍に増加します。", "ブースター", string.Empty, false);
					} else if (Envirement.Instance.languege == "chitrad") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_booster", "氣球移動的速度增加2倍\n（10秒）", "飛靴", string.Empty, false);
					} else if (Envirement.Instance.languege == "chisimp") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_booster", "气球移动的速度增加2倍\n（10秒）", "飞靴", string.Empty, false);
					} else if (Envirement.Instance.languege == "frn") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty,"icon_booster", "Double vitesse de déplacement du ballon pendant 10 secondes", "Accélérateur", string.Empty, false);
					} else if (Envirement.Instance.languege == "ger") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_booster", "Doppelt Ballonbewegungsgeschwindigkeit für 10 Sekunden", "Booster", string.Empty, false);
					} else if (Envirement.Instance.languege == "ital") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_booster", "Raddoppia la velocità di movimento del pallone per 10 secondi", "Booster", string.Empty, false);
					} else if (Envirement.Instance.languege == "por") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_booster", "Dobra a velocidade de movimento do balão por 10 segundos", "Intensificador", string.Empty, false);
					} else if (Envirement.Instance.languege == "span") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_booster", "Doble velocidad de globo durante 10 segundos", "Amplificador", string.Empty, false);
					} else if (Envirement.Instance.languege == "rus") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty,"icon_booster","Удваивает скорость движения воздушного шара в течение 10 секунд", "Усилитель", string.Empty, false);
					} else {
						// English fallback for the booster family.
						popupobj.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_booster", "Doubles balloon movement speed for 10 seconds.", "Booster", string.Empty, false);
					}
				}
				else if (info.key.Equals("itemmagnetic") || info.key.Equals("itemmagneticx6") || info.key.Equals("itemmagneticx13")) 
				{
					// Magnet version of the switch with icon_magnetic. As in every item block, the
					// three keys of the family share one text and differ only in the price shown.
					if (Envirement.Instance.languege == "kor") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_magnetic","풍선 주변의 아이템을\n10초간 흡수합니다(수용량까지).", "마그넷", string.Empty, false);
					} else if (Envirement.Instance.languege == "jap") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_magnetic", "風船周辺のアイテムを\n10秒間吸収します\n(収容量まで)。", "マグネット", string.Empty, false);
					} else if (Envirement.Instance.languege == "chitrad") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_magnetic", "可以持續10秒吸收\n氣球周邊的道具", "吸鐵石", string.Empty, false);
					} else if (Envirement.Instance.languege == "chisimp") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_magnetic", "可以持续10秒吸收\n气球周边的道具", "吸铁石", string.Empty, false);
					} else if (Envirement.Instance.languege == "frn") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_magnetic", "Absorbe les objets environnants pendant 10 secondes (pleine capacité)", "Aimant", string.Empty, false);
					} else if (Envirement.Instance.languege == "ger") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_magnetic", "Absorbiert nahe liegende Gegenstände für 10 Sekunden (volle Leistung)", "Magnet", string.Empty, false);
					} else if (Envirement.Instance.languege == "ital") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_magnetic", "Assorbe oggetti vicini per 10 secondi (piena capacità)", "Magnète", string.Empty, false);
					} else if (Envirement.Instance.languege == "por") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_magnetic", "Absorve itens próximos por 10 segundos (capacidade máxima)", "Imã", string.Empty, false);
					} else if (Envirement.Instance.languege == "span") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_magnetic", "Absorbe las unidades cercanas durante 10 segundos (capacidad total)", "Imán", string.Empty, false);
					} else if (Envirement.Instance.languege == "rus") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_magnetic", "Поглощает близлежащие предметы в течение 10 секунд (полная мощность)", "Магнит", string.Empty, false);
					} else {
						// English fallback for the magnet family.
						popupobj.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_magnetic", "Absorbs nearby items for 10 seconds(full capacity).", "Magnet", string.Empty, false);
					}
				}
				else if (info.key.Equals("itemtimestopper") || info.key.Equals("itemtimestopperx6") || info.key.Equals("itemtimestopperx13")) 
				{
					// Time-stopper version of the switch with icon_timestopper. The layout matches
					// the other item blocks, so the argument positions must stay aligned with
					// them.
					if (Envirement.Instance.languege == "kor") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_timestopper","주변 사물의 움직임을 10초간\n멈춥니다(충돌에 주의하세요).", "타임스토퍼", string.Empty, false);
					} else if (Envirement.Instance.languege == "jap") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_timestopper","周りの物の動きを10秒間停止します(衝突に気を付けて)。", "タイムストッパー", string.Empty, false);
					} else if (Envirement.Instance.languege == "chitrad") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_timestopper","使周邊的障礙物停\n止活動10秒（小心碰撞）", "時間停止器", string.Empty, false);
					} else if (Envirement.Instance.languege == "chisimp") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_timestopper","使周边的障碍物停\n止活动10秒（小心碰撞）", "时间停止器", string.Empty, false);
					} else if (Envirement.Instance.languege == "frn") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_timestopper", "Arrête les objets à proximité pendant 10 secondes (garder hors de l'accident)", "Stoppeur du temps", string.Empty, false);
					} else if (Envirement.Instance.languege == "ger") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_timestopper", "Stoppt nahe liegende Objekte für 10 Sekunden (Kollision vermeiden)", "Zeitstopper", string.Empty, false);
					} else if (Envirement.Instance.languege == "ital") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_timestopper", "Arresta oggetti vicini per 10 secondi (tenere fuori dal crollo)", "Arresto del Tempo", string.Empty, false);
					} else if (Envirement.Instance.languege == "por") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_timestopper", "Para os objetos próximos por 10 segundos (mantem fora do acidente)", "Stopper de Tempo", string.Empty, false);
					} else if (Envirement.Instance.languege == "span") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_timestopper", "Para los objetos cercanos durante 10 segundos (mantiene fuera del accidente)", "Tiempo de parada", string.Empty, false);
					} else if (Envirement.Instance.languege == "rus") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_timestopper", "Останавливает близлежащие предметы в течение 10 секунд (избегайте столкновения)", "Останов времени", string.Empty, false);
					} else {
						// English fallback for the time-stopper family.
						popupobj.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_timestopper", "Stops nearby objects for 10 seconds(keep out of crash).", "Time Stopper", string.Empty, false);
					}
				}
				else if (info.key.Equals("itemcompass") || info.key.Equals("itemcompassx6") || info.key.Equals("itemcompassx13")) 
				{
					// Compass version of the switch with icon_compass, with the same argument
					// layout as the blocks above.
					if (Envirement.Instance.languege == "kor") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_compass","풍선에서 가장 가까운 새싹의\n위치를 10초간 알려줍니다.", "콤파스", string.Empty, false);
					} else if (Envirement.Instance.languege == "jap") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_compass","風船に一番近い新芽の位置を10秒間知らせてくれます。", "コンパス", string.Empty, false);
					} else if (Envirement.Instance.languege == "chitrad") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_compass","10秒內提示氣球周\n邊最近的嫩芽的位置", "指南針", string.Empty, false);
					} else if (Envirement.Instance.languege == "chisimp") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_compass","10秒内提示气球周\n边最近的嫩芽的位置", "指南针", string.Empty, false);
					} else if (Envirement.Instance.languege == "frn") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_compass", "Indique l'emplacement de Sprout le plus proche pendant 10 secondes", "Boussole", string.Empty, false);
					} else if (Envirement.Instance.languege == "ger") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_compass", "Zeigt den Standort des nächstgelegenen Keims für 10 Sekunden", "Kompaß", string.Empty, false);
					} else if (Envirement.Instance.languege == "ital") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_compass", "Mostra la posizione del Germoglio più vicino per 10 secondi", "Bussola", string.Empty, false);
					} else if (Envirement.Instance.languege == "por") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_compass", "Mostra a localização de Sprout mais próximo por 10 segundos", "Bússola", string.Empty, false);
					} else if (Envirement.Instance.languege == "span") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_compass", "Muestra la ubicación más cercana de Brotes durante 10 segundos", "Brújula", string.Empty, false);
					} else if (Envirement.Instance.languege == "rus") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_compass", "Показывает ближайшее местонахождение ростков в течение 10 секунд", "Компас", string.Empty, false);
					} else {
						// English fallback for the compass family.
						popupobj.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_compass", "Shows nearest Sprout location for 10 seconds.", "Compass", string.Empty, false);
					}
				}
				else if (info.key.Equals("itemaircharger") || info.key.Equals("itemairchargerx6") || info.key.Equals("itemairchargerx13")) 
				{
					// Air-charger version of the switch with icon_aircharger. Its text states a
					// fixed amount of 50 rather than a duration, and that number is repeated as a
					// literal in all eleven branches.
					if (Envirement.Instance.languege == "kor") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_aircharger", "풍선에 필요한 공기를\n50개 채워줍니다.", "에어차져", string.Empty, false);
					} else if (Envirement.Instance.languege == "jap") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_aircharger","風船に必要なエアを50コ満たしてくれます。", "エアチャージャー", string.Empty, false);
					} else if (Envirement.Instance.languege == "chitrad") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_aircharger","提供氣球需要的空氣50個", "充氣", string.Empty, false);
					} else if (Envirement.Instance.languege == "chisimp") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_aircharger","提供气球需要的空气50个", "充气", string.Empty, false);
					} else if (Envirement.Instance.languege == "frn") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_aircharger", "Remplit 50 air dans le ballon", "Chargeur d'air", string.Empty, false);
					} else if (Envirement.Instance.languege == "ger") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_aircharger", "Füllt den Ballon mit 50 Lufteinheiten", "Luft-Ladegerät", string.Empty, false);
					} else if (Envirement.Instance.languege == "ital") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_aircharger", "Riempie di 50 l'aria nel pallone", "Caricatore di Aria", string.Empty, false);
					} else if (Envirement.Instance.languege == "por") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_aircharger", "Enche 50 ar no balão", "Carregador de ar", string.Empty, false);
					} else if (Envirement.Instance.languege == "span") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_aircharger", "Llena el globo con 50 porciones de aire", "Instalación de carga aérea", string.Empty, false);
					} else if (Envirement.Instance.languege == "rus") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_aircharger", "Заполняет воздушный шар 50 единицами воздуха", "Воздушное зарядное устройство", string.Empty, false);
					} else {
						// English fallback for the air-charger family and the last item branch. A
						// key that reaches here without matching any family has no Init call.
						popupobj.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_aircharger", "Fills up 50 air in the balloon.", "Air Charger", string.Empty, false);
					}
				}

				// Wired after the key switch for every item entry, including keys that matched no
				// family. The target is this GameObject, and BuyFinish is passed by name as a
				// string, so renaming that method would not be caught by the compiler.
				popupobj.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
			}

			// Hearts are handled as a single entry, so no key test is made and only the language
			// picks the text.
			if (info.category == StoreItemInfo.Category.CATEGORY_HEART)
			{
				// Heart and duty entries use the shared popup prefab. It is created, parented
				// under popup and rescaled to one exactly as the item popup is, for the same
				// reparenting reason.
				GameObject popupobj = (GameObject)Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)));
				popupobj.transform.parent = popup.transform;
				popupobj.transform.localScale = Vector3.one;
				// Eleven-way language switch with the same argument layout as the item popups,
				// always using icon_heart3. Here the translated label is a purchase word rather
				// than an item name.
				if (Envirement.Instance.languege == "kor") {
					popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_heart3", "하트를\n구입 하시겠습니까?", "구입하기", string.Empty, false);
				} else if (Envirement.Instance.languege == "jap") {
					popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_heart3", "ハートを\n購入しますか?", "購入する", string.Empty, false);
				} else if (Envirement.Instance.languege == "chitrad") {
					popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_heart3", "需要購買心嗎？", "去購買", string.Empty, false);
				} else if (Envirement.Instance.languege == "chisimp") {
					popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_heart3", "需要购买心吗？", "去购买", string.Empty, false);
				} else if (Envirement.Instance.languege == "frn") {
					popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_heart3", "Voulez-vous acheter le Cœur ?", "Achetez", string.Empty, false);
				} else if (Envirement.Instance.languege == "ger") {
					popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_heart3", "Möchten Sie das Herz kaufen?", "Kaufen", string.Empty, false);
				} else if (Envirement.Instance.languege == "ital") {
					popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_heart3", "Vuoi acquistare il Cuore?", "Compra", string.Empty, false);
				} else if (Envirement.Instance.languege == "por") {
					popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_heart3", "Você gostaria de comprar o Coração?", "Comprar", string.Empty, false);
				} else if (Envirement.Instance.languege == "span") {
					popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_heart3", "¿Deseas comprar el corazón?", "Comprar", string.Empty, false);
				} else if (Envirement.Instance.languege == "rus") {
					popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_heart3", "Вы хотите приобрести сердце?", "Купить", string.Empty, false);
				} else {
					// English fallback for hearts.
					popupobj.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_heart3", "Would you like to purchase\nthe Heart?", "Buy", string.Empty, false);
				}

				// As with items, BuyFinish runs only through this popup's OK action. Buy() has
				// already succeeded by this point, so cancelling this popup skips only BuyFinish.
				popupobj.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
			}

			// Duty entries here are the free pass ticket and four packs. The popup is created
			// before the key is tested, so any other duty key still gets a popup that has no Init
			// call but is wired to BuyFinish.
			if (info.category == StoreItemInfo.Category.CATEGORY_DUTY)
			{
				// Same creation, parenting and scale reset as the heart popup. Each category
				// builds its own popup within its branch, and at most one branch runs.
				GameObject popupobj = (GameObject)Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject)));
				popupobj.transform.parent = popup.transform;
				popupobj.transform.localScale = Vector3.one;

				// Exact, case-sensitive key match. The free pass is the only duty entry with its
				// own icon and the only one that adjusts the icon position.
				if (info.key.Equals("freepassticket"))
				{
					// Same eleven-way language switch and argument layout as above, using
					// icon_freepass in every branch.
					if (Envirement.Instance.languege == "kor") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_freepass", "‘프리 패스 티켓’ 1장을\n구입 하시겠습니까?", "프리패스티켓", string.Empty, false);
					} else if (Envirement.Instance.languege == "jap") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_freepass", "‘フリーパスチケット’\n1枚を購入しますか?", "フリーパスチケット", string.Empty, false);
					} else if (Envirement.Instance.languege == "chitrad") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_freepass", "需要買一張“免費通關券”嗎？", "免費通關券", string.Empty, false);
					} else if (Envirement.Instance.languege == "chisimp") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_freepass", "需要买一张“免费通关券”吗？", "免费通关券", string.Empty, false);
					} else if (Envirement.Instance.languege == "frn") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_freepass", "Voulez-vous acheter 1 'Billet de passage gratuit'?", "Laiseez-passer gratuit", string.Empty, false);
					} else if (Envirement.Instance.languege == "ger") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_freepass", "Möchten Sie ein (1) Passticket kaufen?", "Freikarte", string.Empty, false);
					} else if (Envirement.Instance.languege == "ital") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_freepass", "Vuoi comprare 1 'biglietto free pass'?", "Passaggio libero", string.Empty, false);
					} else if (Envirement.Instance.languege == "por") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_freepass", "Você gostaria de comprar um \"Bilhete de passe livre\"?", "Passe livre", string.Empty, false);
					} else if (Envirement.Instance.languege == "span") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_freepass", "¿Deseas comprar 1 \"Boleto de paso gratis\" ?", "Paso libre", string.Empty, false);
					} else if (Envirement.Instance.languege == "rus") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_freepass", "Вы хотите приобрести 1 'Билет для свободного прохода'?", "Свободный проход/Билет для свободного прохода", string.Empty, false);
					} else {
						popupobj.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_freepass", "Would you like to purchase\nFree Pass Ticket?", "Free pass ticket", string.Empty, false);
					}

					// Runs after Init, whatever language branch was taken. The offset (7, -7, 0)
					// belongs to this entry only; the pack branches below make no IconPosition
					// call.
					popupobj.GetComponent<PopupController>().IconPosition(new Vector3(7, -7, 0));
				}
				else if (info.key.Equals("starterpack"))
				{
					// The four pack keys all use icon_popup_package and differ only in their text.
					// Each repeats the full eleven-way language switch, so the argument layout
					// must match in all four.
					if (Envirement.Instance.languege == "kor") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "‘스타터 패키지’를\n구입 하시겠습니까?", "스타터 패키지", string.Empty, false);
					} else if (Envirement.Instance.languege == "jap") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "‘スターターパッケージ’を\n購入しますか?", "スターターパッケージ", string.Empty, false);
					} else if (Envirement.Instance.languege == "chitrad") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "確定購買“StarterPackage”嗎？", "啟動包", string.Empty, false);
					} else if (Envirement.Instance.languege == "chisimp") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "‘确定购买“StarterPackage”吗？", "启动包", string.Empty, false);
					} else if (Envirement.Instance.languege == "frn") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Voulez-vous acheter 'Paquet de Starter' ?", "Paquet de Starter", string.Empty, false);
					} else if (Envirement.Instance.languege == "ger") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Möchten Sie 'Starter-Ladungsstück' kaufen?", "Starter-Ladungsstück", string.Empty, false);
					} else if (Envirement.Instance.languege == "ital") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Vuoi acquistare 'Pacchetto Iniziale'?", "Pacchetto Iniziale", string.Empty, false);
					} else if (Envirement.Instance.languege == "por") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Você gostaria de comprar 'Pacote inicial'?", "Pacote inicial", string.Empty, false);
					} else if (Envirement.Instance.languege == "span") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "¿Deseas comprar 'Paquete de inicio' ?", "Paquete de inicio", string.Empty, false);
					} else if (Envirement.Instance.languege == "rus") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Вы хотите приобрести 'Стартовый пакет'?", "Стартовый пакет", string.Empty, false);
					} else {
						popupobj.GetComponent<PopupController>().Init(info.money.ToString (), string.Empty, "icon_popup_package", "Would you like to purchase\nStarter Package?", "Starter package", string.Empty, false);
					}
				}
				else if (info.key.Equals("speedsterpack"))
				{
					// Second pack, with the same switch and icon as the starter pack; only the
					// text differs.
					if (Envirement.Instance.languege == "kor") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "'속도광 패키지'를\n구입 하시겠습니까?", "속도광 패키지", string.Empty, false);
					} else if (Envirement.Instance.languege == "jap") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "‘速度狂パッケージ’を\n購入しますか?", "速度狂パッケージ", string.Empty, false);
					} else if (Envirement.Instance.languege == "chitrad") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "確定購買“SpeedsterPackage”嗎？", "速度包", string.Empty, false);
					} else if (Envirement.Instance.languege == "chisimp") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "‘确定购买“SpeedsterPackage”吗？", "速度包", string.Empty, false);
					} else if (Envirement.Instance.languege == "frn") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Voulez-vous acheter 'Paquet de Super-Vitesse'?", "Paquet de Super-Vitesse", string.Empty, false);
					} else if (Envirement.Instance.languege == "ger") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Möchten Sie \"Raser-Ladungsstück\" kaufen", "Raser-Ladungsstück", string.Empty, false);
					} else if (Envirement.Instance.languege == "ital") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Vuoi acquistare 'Pacchetto Speedster'", "Pacchetto Speedster", string.Empty, false);
					} else if (Envirement.Instance.languege == "por") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Você gostaria de comprar \"Pacote de Speedster\"", "Pacote de Speedster", string.Empty, false);
					} else if (Envirement.Instance.languege == "span") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "¿Deseas comprar \"Paquete de Speedster\"", "Paquete de Speedster", string.Empty, false);
					} else if (Envirement.Instance.languege == "rus") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Вы хотите приобрести \"Пакет Спидстера\"", "Пакет Спидстера", string.Empty, false);
					} else {
						popupobj.GetComponent<PopupController>().Init(info.money.ToString (), string.Empty, "icon_popup_package", "Would you like to purchase\nSpeedster Package?", "Speedster package", string.Empty, false);
					}
				}
				else if (info.key.Equals("collectorpack"))
				{
					// Third pack, following the same pattern as the two above.
					if (Envirement.Instance.languege == "kor") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "'수집가 패키지'를\n구입 하시겠습니까?", "수집가 패키지", string.Empty, false);
					} else if (Envirement.Instance.languege == "jap") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "‘収集家パッケージ’を\n購入しますか?", "収集家パッケージ", string.Empty, false);
					} else if (Envirement.Instance.languege == "chitrad") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "確定購買“CollectorPackage”嗎？", "收藏家包", string.Empty, false);
					} else if (Envirement.Instance.languege == "chisimp") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "‘确定购买“CollectorPackage”吗？", "收藏家包", string.Empty, false);
					} else if (Envirement.Instance.languege == "frn") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Voulez-vous acheter 'Paquet de Collecteur'?", "Paquet de Collecteur", string.Empty, false);
					} else if (Envirement.Instance.languege == "ger") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Möchten Sie \"Sammler-Ladungsstück\" kaufen", "Sammler-Ladungsstück", string.Empty, false);
					} else if (Envirement.Instance.languege == "ital") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Vuoi acquistare 'Pacchetto di collezionista'", "Pacchetto di collezionista", string.Empty, false);
					} else if (Envirement.Instance.languege == "por") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Você gostaria de comprar \"Pacote de coletor\"", "Pacote de coletor", string.Empty, false);
					} else if (Envirement.Instance.languege == "span") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "¿Deseas comprar \"Paquete de coleccionista\"", "Paquete de coleccionista", string.Empty, false);
					} else if (Envirement.Instance.languege == "rus") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Вы хотите приобрести \"Пакет коллекционера\"", "Пакет коллекционера", string.Empty, false);
					} else {
						popupobj.GetComponent<PopupController>().Init(info.money.ToString (), string.Empty, "icon_popup_package", "Would you like to purchase\nCollector Package?", "Collector package", string.Empty, false);
					}
				}
				else if (info.key.Equals("explorerpack"))
				{
					// Fourth and last pack key; any other duty key matches none of these branches.
					if (Envirement.Instance.languege == "kor") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "'탐험가 패키지'를\n구입 하시겠습니까?", "탐험가 패키지", string.Empty, false);
					} else if (Envirement.Instance.languege == "jap") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "‘探険家パッケージ’を\n購入しますか?", "探険家パッケージ", string.Empty, false);
					} else if (Envirement.Instance.languege == "chitrad") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "確定購買“ExplorerPackage”嗎？", "探險家包", string.Empty, false);
					} else if (Envirement.Instance.languege == "chisimp") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "‘确定购买“ExplorerPackage”吗？", "探险家包", string.Empty, false);
					} else if (Envirement.Instance.languege == "frn") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Voulez-vous acheter 'Paquet d'Explorateur'?", "Paquet d'Explorateur", string.Empty, false);
					} else if (Envirement.Instance.languege == "ger") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Möchten Sie \"Erforscher-Ladungsstück\" kaufen", "Erforscher-Ladungsstück", string.Empty, false);
					} else if (Envirement.Instance.languege == "ital") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Vuoi acquistare 'Pacchetto Esploratore'", "Pacchetto Esploratore", string.Empty, false);
					} else if (Envirement.Instance.languege == "por") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Você gostaria de comprar \"Pacote de Explorador\"", "Pacote de Explorador", string.Empty, false);
					} else if (Envirement.Instance.languege == "span") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "¿Deseas comprar \"Paquete de explorador\"", "Paquete de explorador", string.Empty, false);
					} else if (Envirement.Instance.languege == "rus") {
						popupobj.GetComponent<PopupController> ().Init (info.money.ToString (), string.Empty, "icon_popup_package", "Вы хотите приобрести \"Пакет исследователя\"", "Пакет исследователя", string.Empty, false);
					} else {
						// English fallback for the last pack.
						popupobj.GetComponent<PopupController>().Init(info.money.ToString(), string.Empty, "icon_popup_package", "Would you like to purchase\nExplorer Package?", "Explorer package", string.Empty, false);
					}
				}

				// Wired for every duty entry after its key switch, with the same string-named
				// BuyFinish target on this GameObject as the item and heart popups.
				popupobj.GetComponent<PopupController>().SetOKEvent(gameObject, "BuyFinish");
			}
		}
	}
}
