/*
 * Confirms a mileage purchase for a store item. A click sound plays first, then BuyToMileage
 * decides whether to go on, and only items in the duty category get a confirmation popup. The
 * popup's texts come from two nested ladders of string tests. The outer ladder checks the item key
 * against five known keys, and the inner one checks the current language code, with English as the
 * fallback. Every branch calls PopupController.Init with the same argument shape. Afterwards the
 * popup's OK event is registered against this object and the name BuyFinishMileage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public partial class StoreItem : MonoBehaviour {

	/// <summary>
	/// Returns nothing, so the outcome shows only through the popup it may create. When
	/// BuyToMileage returns false, or the item is not a duty item, the method ends after the click
	/// sound with no popup at all.
	/// </summary>
	public void BuyOkEventMileage( ) {

		// Runs before any check, so every press gives the OK click, even one that is refused. It
		// needs an active object tagged SFX that carries an SFXController. FindGameObjectWithTag
		// returns null when there is none, and the chained GetComponent call then throws, so
		// BuyToMileage is never reached.
		GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>().PlayOneShot(SFXController.SFXTYPE.CLICK_OK, true );

		// BuyToMileage runs on every press, before the category is looked at. Its bool result is
		// the only gate here, and only a true result leads to the popup.
		if( this.BuyToMileage() ) {
			// Only duty items get a confirmation popup. For any other category, a true result from
			// BuyToMileage ends the method here without showing any UI.
			if( this.info.category == StoreItemInfo.Category.CATEGORY_DUTY ) {

				// Loads the popup prefab from the Resources path Game/UI/Popup and clones it on
				// every call, so each qualifying press creates a new popup instance.
				// Resources.Load returns null for a missing path, and Instantiate then throws
				// before any text is set.
				GameObject obj = (GameObject)Instantiate(Resources.Load("Game/UI/Popup", typeof(GameObject) ));
				// Places the clone under this.popup so it shows inside that container. Assigning
				// transform.parent keeps the object's world position and scale by adjusting its
				// local values, which is why the scale is reset next.
				obj.transform.parent = this.popup.transform;
				// Undoes the scale compensation from reparenting, so the popup takes on the
				// container's scale instead of keeping its prefab size in world space.
				obj.transform.localScale = Vector3.one;

				// Keys are compared with an exact, case-sensitive Equals. The five keys handled
				// are freepassticket, starterpack, speedsterpack, collectorpack and explorerpack.
				// A null info.key would throw here before any popup text is set.
				if(this.info.key.Equals("freepassticket") ) {
					// Language codes are matched with ==, which compares string contents exactly
					// and case-sensitively. Every key block tests the same ten codes in the same
					// order: kor, jap, chitrad, chisimp, frn, ger, ital, por, span and rus. Any
					// other value, including null, falls through to the English branch.
					if(Envirement.Instance.languege == "kor") {
						// The arguments are, in order: the cost text from info.mileage (a mileage
						// of 300 becomes "300"), the literal "mileage", the item icon, the
						// question with \n line breaks, the title, "icon_mileage" and false.
						// Across the language branches only the question and the title change.
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_freepass" , "‘프리 패스 티켓’ 1장을\n구입 하시겠습니까?"
							,"프리패스티켓","icon_mileage" ,false );	
					}
					else if(Envirement.Instance.languege == "jap"){
						// Same call shape as the Korean branch. Only the question and the title
						// are swapped for this language.
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_freepass" ,"‘フリーパスチケット’\n1枚を購入しますか?"
						                                         ,"フリーパスチケット","icon_mileage",false );	
					}
					else if(Envirement.Instance.languege == "chitrad"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_freepass" ,"需要買一張“免費通關券”嗎？"
						                                         ,"免費通關券","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "chisimp"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_freepass" , "需要买一张“免费通关券”吗？"
						                                         ,"免费通关券","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "frn"){
						// Like every branch in this ladder, it keeps icon_freepass and the same
						// cost text, so only the two display strings depend on the language.
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_freepass" , "Voulez-vous acheter 1 'Billet de passage gratuit'?"
						                                         ,"Laiseez-passer gratuit","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "ger"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_freepass" , "Möchten Sie ein (1) Passticket kaufen?"
						                                         ,"Freikarte","icon_mileage",false );
					}	
					else if(Envirement.Instance.languege == "ital"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_freepass" , "Vuoi acquistare 1 'biglietto free pass'?"
						                                         ,"Passaggio libero","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "por"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_freepass" , "Você gostaria de comprar um \"Bilhete de passe livre\"?"
						                                         ,"Passe livre","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "span"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_freepass" , "¿Deseas comprar 1 \"Boleto de paso gratis\" ?"
						                                         ,"Paso libre","icon_mileage",false );
					}		
					else if(Envirement.Instance.languege == "rus"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_freepass" , "Вы хотите приобрести 1 'Билет для свободного прохода'?"
						                                         ,"Свободный проход","icon_mileage",false );
					}
					else {
						// Fallback for any language code not listed above. Its question also
						// splits over two lines with \n.
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_freepass" ,"Would you like to purchase\nFree Pass Ticket?", "Free pass ticket","icon_mileage",false );
					}
					// Runs after whichever language branch was taken, and only for the free pass
					// item. It moves the popup icon by (7, -7, 0). The package branches never call
					// IconPosition, so their icons keep whatever position Init leaves.
					obj.GetComponent<PopupController>().IconPosition(new Vector3(7f, -7f, 0) );

				}
				else if(this.info.key.Equals("starterpack") ) {
					// All four package keys use the same icon_popup_package icon and differ only
					// in their question and title strings. None of them adjusts the icon position.
					if(Envirement.Instance.languege == "kor") {
						// Korean starter package texts, passed in the same argument order as every
						// other branch.
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" , "‘스타터 패키지’를\n구입 하시겠습니까?"
							,"스타터 패키지","icon_mileage" ,false );
					}
					else if(Envirement.Instance.languege == "jap"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"‘スターターパッケージ’を\n購入しますか?"
						                                         ,"スターターパッケージ","icon_mileage",false );	
					}
					else if(Envirement.Instance.languege == "chitrad"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"確定購買\n\'StarterPackage\'嗎？"
						                                         ,"啟動包","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "chisimp"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"‘确定购买\n\'StarterPackage\'吗？"
						                                         ,"启动包","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "frn"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Voulez-vous acheter 'Paquet de Starter' ?"
						                                         ,"Paquet de Starter","icon_mileage",false );
					}	
					else if(Envirement.Instance.languege == "ger"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Möchten Sie 'Starter-Ladungsstück' kaufen?"
						                                         ,"Starter-Ladungsstück","icon_mileage",false );
					}	
					else if(Envirement.Instance.languege == "ital"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Vuoi acquistare 'Pacchetto Iniziale'?"
						                                         ,"Pacchetto Iniziale","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "por"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Você gostaria de comprar 'Pacote inicial'?"
						                                         ,"Pacote inicial","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "span"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"¿Deseas comprar 'Paquete de inicio' ?"
						                                         ,"Paquete de inicio","icon_mileage",false );
					}	
					else if(Envirement.Instance.languege == "rus"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Вы хотите приобрести 'Стартовый пакет'?"
						                                         ,"Стартовый пакет","icon_mileage",false );
					}
					else {
						// English fallback for the starter package. The title uses lower-case
						// "package", while the question capitalises it.
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Would you like to purchase\nStarter Package?",
							"Starter package","icon_mileage",false );
					}
				}
                else if (info.key.Equals("speedsterpack"))
                {
                    // Repeats the ten-language ladder for the speedster package. The texts are
                    // written out in each key block and shared with none, so adding a language
                    // means adding one branch to each of the five blocks.
                    if (Envirement.Instance.languege == "kor")
                    {
						// Cost text and icons match the other package branches. Only the two
						// strings differ.
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" , "'속도광 패키지'를\n구입 하시겠습니까?"
							,"속도광 패키지","icon_mileage" ,false );
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"‘速度狂パッケージ’を\n購入しますか?"
						                                         ,"速度狂パッケージ","icon_mileage",false );	
                    }
					else if(Envirement.Instance.languege == "chitrad"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"確定購買\n\'SpeedsterPackage\'嗎？"
						                                         ,"速度包","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "chisimp"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"‘确定购买\n\'SpeedsterPackage\'吗？"
						                                         ,"速度包","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "frn"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Voulez-vous acheter 'Paquet de Super-Vitesse'?"
						                                         ,"Paquet de Super-Vitesse","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "ger"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Möchten Sie \"Raser-Ladungsstück\" kaufen"
						                                         ,"Raser-Ladungsstück","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "ital"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Vuoi acquistare 'Pacchetto Speedster'"
						                                         ,"Pacchetto Speedster","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "por"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Você gostaria de comprar \"Pacote de Speedster\""
						                                         ,"Pacote de Speedster","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "span"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"¿Deseas comprar \"Paquete de Speedster\""
						                                         ,"Paquete de Speedster","icon_mileage",false );
					}		
					else if(Envirement.Instance.languege == "rus"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Вы хотите приобрести \"Пакет Спидстера\""
						                                         ,"Пакет Спидстера","icon_mileage",false );
					}
                    else
                    {
						// English fallback for the speedster package, used for any unlisted
						// language code.
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Would you like to purchase\nSpeedster Package?",
                            "Speedster package","icon_mileage",false );
                    }
                }
                else if (info.key.Equals("collectorpack"))
                {
                    // Collector package block, with the same order of language codes and the same
                    // icon as the other packages.
                    if (Envirement.Instance.languege == "kor")
                    {
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" , "'수집가 패키지'를\n구입 하시겠습니까?"
							,"수집가 패키지","icon_mileage" ,false );
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"‘収集家パッケージ’を\n購入しますか?"
						                                         ,"収集家パッケージ","icon_mileage",false );	
                    }
					else if(Envirement.Instance.languege == "chitrad"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"確定購買\n\'CollectorPackage\'嗎？"
						                                         ,"收藏家包","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "chisimp"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"‘确定购买\n\'CollectorPackage\'吗？"
						                                         ,"收藏家包","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "frn"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Voulez-vous acheter 'Paquet de Collecteur'?"
						                                         ,"Paquet de Collecteur","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "ger"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Möchten Sie \"Sammler-Ladungsstück\" kaufen"
						                                         ,"Sammler-Ladungsstück","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "ital"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Vuoi acquistare 'Pacchetto di collezionista'"
						                                         ,"Pacchetto di collezionista","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "por"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Você gostaria de comprar \"Pacote de coletor\""
						                                         ,"Pacote de coletor","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "span"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"¿Deseas comprar \"Paquete de coleccionista\""
						                                         ,"Paquete de coleccionista","icon_mileage",false );
					}	
					else if(Envirement.Instance.languege == "rus"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Вы хотите приобрести \"Пакет коллекционера\""
						                                         ,"Пакет коллекционера","icon_mileage",false );
					}
					else
                    {
						// English fallback for the collector package.
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Would you like to purchase\nCollector Package?",
                            "Collector package","icon_mileage",false );
                    }
                }
                else if (info.key.Equals("explorerpack"))
                {
                    // Explorer package block, the last key tested. A duty item whose key matches
                    // none of the five skips every Init call but still reaches the OK event
                    // registration below.
                    if (Envirement.Instance.languege == "kor")
                    {
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" , "'탐험가 패키지'를\n구입 하시겠습니까?"
							,"탐험가 패키지","icon_mileage" ,false );
                    }
                    else if (Envirement.Instance.languege == "jap")
                    {
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"‘探険家パッケージ’を\n購入しますか?"
						                                         ,"探険家パッケージ","icon_mileage",false );	
                    }
					else if(Envirement.Instance.languege == "chitrad"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"確定購買\n\'ExplorerPackage\'嗎？"
						                                         ,"探險家包","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "chisimp"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"‘确定购买\n\'ExplorerPackage\'吗？"
						                                         ,"探险家包","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "frn"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Voulez-vous acheter 'Paquet d'Explorateur'?"
						                                         ,"Paquet d'Explorateur","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "ger"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Möchten Sie \"Erforscher-Ladungsstück\" kaufen"
						                                         ,"Erforscher-Ladungsstück","icon_mileage",false );
					}	
					else if(Envirement.Instance.languege == "ital"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Vuoi acquistare 'Pacchetto Esploratore'"
						                                         ,"Pacchetto Esploratore","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "por"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Você gostaria de comprar \"Pacote de Explorador\""
						                                         ,"Pacote de Explorador","icon_mileage",false );
					}
					else if(Envirement.Instance.languege == "span"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"¿Deseas comprar \"Paquete de explorador\""
						                                         ,"Paquete de explorador","icon_mileage",false );
					}	
					else if(Envirement.Instance.languege == "rus"){
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Вы хотите приобрести \"Пакет исследователя\""
						                                         ,"Пакет исследователя","icon_mileage",false );
					}
					else
                    {
						// English fallback for the explorer package.
						obj.GetComponent<PopupController>().Init(this.info.mileage.ToString(), "mileage", "icon_popup_package" ,"Would you like to purchase\nExplorer Package?",
                            "Explorer package","icon_mileage",false );
                    }
                }

				// Runs for every duty item once BuyToMileage has returned true, whatever the key
				// or language, and always after the text branches. The target method is given as
				// the string "BuyFinishMileage" together with this.gameObject, so renaming that
				// method also means changing this literal, or the popup's OK action will no longer
				// reach it.
				obj.GetComponent<PopupController>().SetOKEvent( this.gameObject, "BuyFinishMileage");
			}
		}
	}
}
