/*
 * Fills one ability entry in an NGUI panel. Init first picks a bitmap font for the description
 * label from the current language code. It then branches on the ability type to set an icon,
 * eleven localized display names on the LanguegeChange component, and a localized description
 * built with string.Format. The DEFAULT type shows an air-bag fraction as a fill gauge and a
 * whole-number percentage. Every other handled type formats the integer value and wraps it in NGUI
 * colour tags: green when non-negative, red when negative. The language code is read from
 * Envirement.Instance.languege at every comparison, and only type and value are kept on the
 * component.
 */
using UnityEngine;

/// <summary>
/// Expects its serialized widgets to be assigned in the inspector. Of them, only sprite_icon is
/// checked for null before use.
/// </summary>
public class AbilityInfoItem : MonoBehaviour
{
	[SerializeField]
	UISprite sprite_airbag_gage;

	[SerializeField]
	UILabel label_airbag;
	
	[SerializeField]
	UISprite sprite_icon;

	[SerializeField]
	LanguegeChange sprite_name;
	
	[SerializeField]
	UILabel label_text_nanum;
	
	/// <summary>
	/// Read-only alias that returns label_text_nanum, so every description write in Init goes to
	/// that one serialized label.
	/// </summary>
	UILabel label_text
	{
		get
		{
			return label_text_nanum;
		}
	}

	/// <summary>
	/// Ability type passed to the last Init call; every branch below tests it.
	/// </summary>
	Ability.AbilityType type;
	/// <summary>
	/// Integer ability value from the last Init call. As displayed, it is a percentage for
	/// MOVE_SPEEDUP, hundredths of a second for AIR_BUILDUP, seconds for the five duration types,
	/// and a bare amount for AIRCHARGER_SIZEUP.
	/// </summary>
	int value;
	
	/// <summary>
	/// Configures the item in one pass and can be called again to reconfigure it. _airbag is used
	/// only by the DEFAULT type and value only by the others. The order is font first, then names,
	/// then description, with sprite_name.Init called after its fields are filled. A type that
	/// matches no branch still gets the font and the sprite_name.Init call, but its icon, names and
	/// description keep their previous contents.
	/// </summary>
	public void Init( Ability.AbilityType t, int _value, float _airbag = 0.5f )
	{
		type = t;
		value = _value;
		
		// Font choice uses ordinal, case-sensitive string.Equals, so only these exact codes match.
		// Any other code, "jap" included, falls through to the last branch. A null languege would
		// throw at this first comparison.
		if( Envirement.Instance.languege.Equals( "kor" ) )
		{
			// The Korean font asset is loaded through Resources on every Init call.
			label_text.bitmapFont =  Resources.Load("Fonts/Kor_Font", typeof(UIFont)) as UIFont;	
		}else if( Envirement.Instance.languege.Equals( "chitrad" ) || Envirement.Instance.languege.Equals( "chisimp" ) ) {
			label_text.bitmapFont =  Resources.Load("Fonts/Chi_Midium_Font", typeof(UIFont)) as UIFont;	
		}else
		{
			// The fallback font covers every code not matched above. Resources.Load with the "as"
			// cast leaves bitmapFont null if the asset is missing or is not a UIFont.
			label_text.bitmapFont =  Resources.Load("Fonts/Act_Font", typeof(UIFont)) as UIFont;	
		}
			
		// DEFAULT is the air-bag case: it reads _airbag instead of value and sets no icon.
		if( type == Ability.AbilityType.DEFAULT )
		{
			// fillAmount takes the fraction directly, so the default 0.5 shows a half-filled
			// gauge.
			sprite_airbag_gage.fillAmount = _airbag;
			// Multiplying by 100 and formatting with "0" prints a whole number with no decimals,
			// for example 0.333 gives "33".
			label_airbag.text = (_airbag * 100).ToString( "0" );
			
			// Each sprite_name field holds one language's name. The field names (fr, gm, it, pt,
			// sp, ru) differ from the language codes tested below (frn, ger, ital, por, span,
			// rus).
			sprite_name.kor = "에어백";
			sprite_name.jap = "エアバッグ";
			sprite_name.chi_trad = "空氣包";
			sprite_name.chi_simp = "空气包";
			sprite_name.eng = "Air Bag";
			
			sprite_name.fr = "Coussin gonflable";
			sprite_name.gm = "Airbag";
			sprite_name.it = "Air Bag";
			sprite_name.pt = "Bolsa de ar";
			sprite_name.sp = "Saco aéreo";
			sprite_name.ru = "Воздушный мешок";
			

			// Called only after all eleven name fields are set, so it runs with the complete set
			// for the air bag.
			sprite_name.Init();
			
			// The colour tag is chosen by _airbag > 0.5, strictly greater, so the default 0.5 is
			// tinted red and only larger fractions are green. The [-] tag ends the tint right
			// after the percent sign.
			if( Envirement.Instance.languege.Equals( "kor" ) )
			{
				// The same rounded percentage shown in label_airbag is inserted as {1}, and "\n"
				// breaks the line inside the label.
				label_text.text = string.Format( "에어 가방의 초기 수용량이\n{0}{1}%[-] 가 됩니다", ( _airbag > 0.5f )? "[00ff00]": "[ff0000]", (_airbag * 100).ToString( "0" ) );
			}else if( Envirement.Instance.languege.Equals( "jap" ) )
			{
				label_text.text = string.Format( "エアバッグの初期収容量が{0}{1}%[-]となります。", ( _airbag > 0.5f )? "[00ff00]": "[ff0000]", (_airbag * 100).ToString( "0" ) );
			}else if( Envirement.Instance.languege.Equals( "chitrad" ) ) {
				label_text.text = string.Format( "給空氣包的初始容量增加\n{0}{1}%[-]", ( _airbag > 0.5f )? "[00ff00]": "[ff0000]", (_airbag * 100).ToString( "0" ) );
			}else if( Envirement.Instance.languege.Equals( "chisimp" ) ) {
				label_text.text = string.Format( "给空气包的初始容量增加\n{0}{1}%[-]", ( _airbag > 0.5f )? "[00ff00]": "[ff0000]", (_airbag * 100).ToString( "0" ) );
			}else if( Envirement.Instance.languege.Equals( "frn" ) ) {
				label_text.text = string.Format( "La capacité initiale de coussin gonflable devient {0}{1}%[-].", ( _airbag > 0.5f )? "[00ff00]": "[ff0000]", (_airbag * 100).ToString( "0" )  );
			}else if( Envirement.Instance.languege.Equals( "ger" ) ) {
				label_text.text = string.Format( "Die Anfangskapazität des Luftsacks wird {0}{1}%[-].", ( _airbag > 0.5f )? "[00ff00]": "[ff0000]", (_airbag * 100).ToString( "0" )  );
			}else if( Envirement.Instance.languege.Equals( "ital" ) ) {
				label_text.text = string.Format( "La capacità iniziale dell’Air Bag diventa {0}{1}%[-].", ( _airbag > 0.5f )? "[00ff00]": "[ff0000]", (_airbag * 100).ToString( "0" ) );
			}else if( Envirement.Instance.languege.Equals( "por" ) ) {
				label_text.text = string.Format( "A capacidade inicial de Bolsa de Ar torna-se {0}{1}%[-].", ( _airbag > 0.5f )? "[00ff00]": "[ff0000]", (_airbag * 100).ToString( "0" ) );
			}else if( Envirement.Instance.languege.Equals( "span" ) ) {
				label_text.text = string.Format( "La capacidad inicial de la bolsa de aire se convierte en {0}{1}%[-].", ( _airbag > 0.5f )? "[00ff00]": "[ff0000]", (_airbag * 100).ToString( "0" ) );
			}else if( Envirement.Instance.languege.Equals( "rus" ) ) {
				label_text.text = string.Format( "Первоначальная вместимость воздушного мешка становится {0}{1}%[-].", ( _airbag > 0.5f )? "[00ff00]": "[ff0000]", (_airbag * 100).ToString( "0" ) );
			}else
			{
				// Any language code not matched above, an unknown one included, gets the English
				// text.
				label_text.text = string.Format( "The initial capacity of Air Bag becomes {0}{1}%[-].", ( _airbag > 0.5f )? "[00ff00]": "[ff0000]", (_airbag * 100).ToString( "0" )  );
			}
		}else
		{
			// Every non-DEFAULT type sets the icon only when sprite_icon exists, fills the names,
			// then picks the description by language. The test value >= 0 selects green, so zero
			// shows green. A negative value shows red with its minus sign, for example -10 gives
			// "[ff0000]-10%[-]".
			if( type == Ability.AbilityType.MOVE_SPEEDUP )
			{
				// The null check lets a layout without an icon reuse this component. Only the icon
				// is skipped; names and text are still set.
				if( sprite_icon != null )
				{
					sprite_icon.spriteName = "icon_ex_speed";
				}
				
				sprite_name.kor = "스피드";
				sprite_name.jap = "スピード";
				sprite_name.chi_trad = "速度";
				sprite_name.chi_simp = "速度";
				sprite_name.eng = "Speed";
				sprite_name.fr = "Vitesse";
				sprite_name.gm = "Geschwindigkeit";
				sprite_name.it = "Velocità";
				sprite_name.pt = "Velocidade";
				sprite_name.sp = "Velocidad";
				sprite_name.ru = "Скорость";

				
				// Speed description: value is printed as an integer percentage, for example 15
				// shows "15%" in green.
				if( Envirement.Instance.languege.Equals( "kor" ) )
				{
					label_text.text = string.Format( "기본 이동 속도를 \n{0}{1}%[-] 증가시켜 줍니다.", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "jap" ) )
				{
					label_text.text = string.Format( "基本移動速度が{0}{1}%[-]増加します。", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "chitrad" ) ) {
					label_text.text = string.Format( "基本移動的速度增加{0}{1}%[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "chisimp" ) ) {
					label_text.text = string.Format( "基本移动的速度增加{0}{1}%[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "frn" ) ) {
					label_text.text = string.Format( "Cela augmente la vitesse de mouvement de base de {0}{1}%[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "ger" ) ) {
					label_text.text = string.Format( "Es erhöht die grundlegende Bewegungsgeschwindigkeit um {0}{1}%[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "ital" ) ) {
					label_text.text = string.Format( "Aumenta la velocità di base del movimento del {0}{1}%[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "por" ) ) {
					label_text.text = string.Format( "Aumenta a velocidade básica de movimento em {0}{1}%[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "span" ) ) {
					label_text.text = string.Format( "Incrementa la velocidad base de traslación en {0}{1}%[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "rus" ) ) {
					label_text.text = string.Format( "Увеличивает базовую скорость передвижения на {0}{1}%[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else
				{
					// English fallback for unmatched codes; the tag pair wraps only the number and
					// the percent sign.
					label_text.text = string.Format( "Increases basic movement speed by {0}{1}%[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}
			}else if( type == Ability.AbilityType.AIR_BUILDUP )
			{
				if( sprite_icon != null )
				{
					sprite_icon.spriteName = "icon_ex_airkeeper";
				}
				
				sprite_name.kor = "에어키퍼";
				sprite_name.jap = "エアキーパー";
				sprite_name.chi_trad = "空氣保護";
				sprite_name.chi_simp = "空气保护";
				sprite_name.eng = "Air Keeper";
				sprite_name.fr = "Gardien d'air";
				sprite_name.gm = "Luft-Wärter";
				sprite_name.it = "Detentore dell’Aria";
				sprite_name.pt = "Guardião do ar";
				sprite_name.sp = "Conservador de aire";
				sprite_name.ru = "Хранитель воздуха";

				if( Envirement.Instance.languege.Equals( "kor" ) )
				{
					// value * 0.01f with {1:0.00} turns 25 into "0.25" and 5 into "0.05", so value
					// reads as hundredths of a second. The colour test still uses the unscaled
					// value.
					label_text.text = string.Format( "에어 차감 속도를 \n{0}{1:0.00} 초[-] 감소시켜 줍니다.", ( value >= 0 )? "[00ff00]": "[ff0000]", value * 0.01f  );
				}else if( Envirement.Instance.languege.Equals( "jap" ) )
				{
					label_text.text = string.Format( "エア差引速度が{0}{1:0.00}[-]秒減少します。", ( value >= 0 )? "[00ff00]": "[ff0000]", value * 0.01f  );
				}else if( Envirement.Instance.languege.Equals( "chitrad" ) ) {
					label_text.text = string.Format( "空氣減少速度降低{0}{1:0.00}秒[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value * 0.01f  );
				}else if( Envirement.Instance.languege.Equals( "chisimp" ) ) {
					label_text.text = string.Format( "空气减少速度降低{0}{1:0.00}秒[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value * 0.01f  );
				}else if( Envirement.Instance.languege.Equals( "frn" ) ) {
					label_text.text = string.Format( "Réduit la vitesse de perte d'air par {0}{1:0.00} secondes[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value * 0.01f );
				}else if( Envirement.Instance.languege.Equals( "ger" ) ) {
					label_text.text = string.Format( "Reduziert Luftverlustgeschwindigkeit um {0}{1:0.00} Sekunden[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value * 0.01f );
				}else if( Envirement.Instance.languege.Equals( "ital" ) ) {
					label_text.text = string.Format( "Riduce la velocità di perdita d'aria di {0}{1:0.00} secondi[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value * 0.01f );
				}else if( Envirement.Instance.languege.Equals( "por" ) )  {
					label_text.text = string.Format( "Reduz a velocidade de perda de ar por {0}{1:0.00} segundos[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value * 0.01f );
				}else if( Envirement.Instance.languege.Equals( "span" ) ) {
					label_text.text = string.Format( "Reduce la velocidad de pérdida de aire por {0}{1:0.00} segundos[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value * 0.01f );
				}else if( Envirement.Instance.languege.Equals( "rus" ) ) {
					label_text.text = string.Format( "Снижает скорость потери воздуха на {0}{1:0.00} секунд[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value * 0.01f );
				}else {
					// English fallback using the same scaled two-decimal number and the same tint
					// as the other languages.
					label_text.text = string.Format( "Reduces air loss speed by {0}{1:0.00} seconds[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value * 0.01f );
				}
			}else if( type == Ability.AbilityType.AIRCHARGER_SIZEUP )
			{
				if( sprite_icon != null )
				{
					sprite_icon.spriteName = "icon_ex_aircharger";
				}
				
				sprite_name.kor = "에어차져";
				sprite_name.jap = "エアチャージャー";
				sprite_name.chi_trad = "充氣";
				sprite_name.chi_simp = "充气";
				sprite_name.eng = "Air Charger";
				sprite_name.fr = "Chargeur d'air";
				sprite_name.gm = "Luftlader";
				sprite_name.it = "Caricatore d'aria";
				sprite_name.pt = "Carregador de ar";
				sprite_name.sp = "Cargador de aire";
				sprite_name.ru = "Заправщик воздуха";

				if( Envirement.Instance.languege.Equals( "kor" ) )
				{
					label_text.text = string.Format( "에어차져 아이템 충전량을 \n{0}{1}[-] 만큼 증가시켜 줍니다", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "jap" ) )
				{
					label_text.text = string.Format( "エアチャージャーアイテムの充電量が{0}{1}[-]だけ増加します。", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "chitrad" ) ) {
					label_text.text = string.Format( "充氣道具持續時間增加{0}{1}秒[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "chisimp" ) ) {
					label_text.text = string.Format( "充气道具持续时间增加{0}{1}秒[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "frn" ) ) {
					label_text.text = string.Format( "Cela augmente la quantité de chargement de l'article du Chargeur d'air  de {0}{1}[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "ger" ) ) {
					label_text.text = string.Format( "Erhöht die Leistung des Luftladerelementes um {0}{1}[-]-mal.", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "ital" ) ) {
					label_text.text = string.Format( "Aumenta la capacità dell’articolo caricatore di aria di {0}{1}[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "por" ) ) {
					label_text.text = string.Format( "Aumenta a capacidade de artigo de carregador do ar por {0}{1}[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "span" ) ) {
					label_text.text = string.Format( "Aumenta la duración de la unidad de cambio de aire por {0}{1}[-] segundos.", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "rus" ) ) {
					label_text.text = string.Format( "Увеличивает мощность элемента заправки воздухом в {0}{1} раз[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else
				{
					// English fallback, with no unit after the number.
					label_text.text = string.Format( "Increases air charger item capacity by {0}{1}[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}
			}else if( type == Ability.AbilityType.MAGNET_TIMEUP )
			{
				if( sprite_icon != null )
				{
					sprite_icon.spriteName = "icon_ex_magnetic";
				}
				
				sprite_name.kor = "마그넷";
				sprite_name.jap = "マグネット";
				sprite_name.chi_trad = "吸鐵石";
				sprite_name.chi_simp = "吸铁石";
				sprite_name.eng = "Magnet";
				sprite_name.fr = "Aimant";
				sprite_name.gm = "Magnet"; 
				sprite_name.it = "Magnète";
				sprite_name.pt = "Imã";
				sprite_name.sp = "Imán";
				sprite_name.ru = "Магнит";
				

				if( Envirement.Instance.languege.Equals( "kor" ) )
				{
					label_text.text = string.Format( "마그넷 아이템 지속 시간을\n{0}{1} 초[-] 증가시켜 줍니다", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "jap" ) )
				{
					label_text.text = string.Format( "マグネチックアイテムの持続時間が{0}{1}秒[-]増加します。", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "chitrad" ) ) {
					label_text.text = string.Format( "吸鐵石道具持續時間增加\n{0}{1}秒[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "chisimp" ) ) {
					label_text.text = string.Format( "吸铁石道具持续时间增加\n{0}{1}秒[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "frn" ) ) {
					label_text.text = string.Format( "Augmente la durée d'élément magnétique par {0}{1} secondes[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "ger" ) ) {
					label_text.text = string.Format( "Erhöht die Dauer des Magnetelementes um {0}{1} Sekunden[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "ital" ) ) {
					label_text.text = string.Format( "Aumenta la durata dell’articolo magnetico di {0}{1} secondi[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value  );
				}else if( Envirement.Instance.languege.Equals( "por" ) ) {
					label_text.text = string.Format( "Aumenta a duração do artigo magnético por {0}{1} segundos[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "span" ) ) {
					label_text.text = string.Format( "Aumenta la duración de la unidad magnética por {0}{1} segundos[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "rus" ) ) {
					label_text.text = string.Format( "Увеличивает продолжительность магнитного элемента на {0}{1} секунд[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else
				{
					label_text.text = string.Format( "Increases magnetic item duration by {0}{1} seconds[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}
			}else if( type == Ability.AbilityType.RADAR_TIMEUP )
			{
				if( sprite_icon != null )
				{
					sprite_icon.spriteName = "icon_ex_compass";
				}
				
				sprite_name.kor = "콤파스";
				sprite_name.jap = "コンパス";
				sprite_name.chi_trad = "指南針";
				sprite_name.chi_simp = "指南针";
				sprite_name.eng = "Compass";
				sprite_name.fr = "Boussole";
				sprite_name.gm = "Kompaß";
				sprite_name.it = "Bussola";
				sprite_name.pt = "Bússola";
				sprite_name.sp = "Brújula";
				sprite_name.ru = "Компас";
				
				if( Envirement.Instance.languege.Equals( "kor" ) )
				{
					label_text.text = string.Format( "콤파스 아이템 지속 시간을\n{0}{1} 초[-] 증가시켜 줍니다", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "jap" ) )
				{
					label_text.text = string.Format( "コンパスアイテムの持続時間が{0}{1}秒[-]増加します。", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "chitrad" ) ) {
					label_text.text = string.Format( "指南針道具持續時間增加了{0}{1}秒[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value  );
				}else if( Envirement.Instance.languege.Equals( "chisimp" ) ) {
					label_text.text = string.Format( "指南针道具持续时间增加了{0}{1}秒[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value  );
				}else if( Envirement.Instance.languege.Equals( "frn" ) ) {
					label_text.text = string.Format( "Augmente la durée d'élément de compas par {0}{1} secondes[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value  );
				}else if( Envirement.Instance.languege.Equals( "ger" ) ) {
					label_text.text = string.Format( "Erhöht die Dauer des Kompasselementes um {0}{1} Sekunden[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value  );
				}else if( Envirement.Instance.languege.Equals( "ital" ) ) {
					label_text.text = string.Format( "Aumenta la durata dell’articolo bussola di {0}{1} secondi[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value  );
				}else if( Envirement.Instance.languege.Equals( "por" ) ) {
					label_text.text = string.Format( "Aumenta a duração do artigo de bússola por {0}{1} segundos[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "span" ) ) {
					label_text.text = string.Format( "Aumenta la duración de la unidad de brújula por {0}{1} segundos[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value   );
				}else if( Envirement.Instance.languege.Equals( "rus" ) ) {
					label_text.text = string.Format( "Увеличивает продолжительность элемента компаса на {0}{1} секунд[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value  );
				}else
				{
					label_text.text = string.Format( "Increases compass item duration by {0}{1} seconds[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}
			}else if( type == Ability.AbilityType.SHIELD_TIMEUP )
			{
				if( sprite_icon != null )
				{
					sprite_icon.spriteName = "icon_ex_shield";
				}
				
				sprite_name.kor = "쉴드";
				sprite_name.jap = "シールド";
				sprite_name.chi_trad = "盾牌";
				sprite_name.chi_simp = "盾牌";
				sprite_name.eng = "Shield";
				sprite_name.fr = "Bouclier";
				sprite_name.gm = "Schild";
				sprite_name.it = "Scudo";
				sprite_name.pt = "Escudo";
				sprite_name.sp = "Escudo";
				sprite_name.ru = "Щит";
				
				if( Envirement.Instance.languege.Equals( "kor" ) )
				{
					label_text.text = string.Format( "쉴드 아이템의 방어 시간을\n{0}{1} 초[-] 증가시켜 줍니다", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "jap" ) )
				{
					label_text.text = string.Format( "シールドアイテムの持続時間が{0}{1}秒[-]増加します。", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "chitrad" ) ) {
					label_text.text = string.Format( "盾牌道具持續時間增加{0}{1}秒[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value  );
				}else if( Envirement.Instance.languege.Equals( "chisimp" ) ) {
					label_text.text = string.Format( "盾牌道具持续时间增加{0}{1}秒[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value  );
				}else if( Envirement.Instance.languege.Equals( "frn" ) ) {
					label_text.text = string.Format( "Augmente la durée d'élément de bouclier par {0}{1} secondes[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "ger" ) ) {
					label_text.text = string.Format( "Erhöht die Dauer des Schutzelementes um {0}{1} Sekunden[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value   );
				}else if( Envirement.Instance.languege.Equals( "ital" ) ) {
					label_text.text = string.Format( "Aumenta la durata dell’articolo scudo di {0}{1} secondi[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "por" ) ) {
					label_text.text = string.Format( "Aumenta a duração do artigo de escudo por {0}{1} segundos[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "span" ) ) {
					label_text.text = string.Format( "Aumenta la duración del elemento protector por {0}{1} segundos[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "rus" ) ) {
					label_text.text = string.Format( "Увеличивает продолжительность элемента защиты на {0}{1} секунд[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else
				{
					label_text.text = string.Format( "Increases shield item duration by {0}{1} seconds[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}
			}else if( type == Ability.AbilityType.SPEEDUP_TIMEUP )
			{
				if( sprite_icon != null )
				{
					sprite_icon.spriteName = "icon_ex_booster";
				}
				
				sprite_name.kor = "부스터";
				sprite_name.jap = "ブースター";
				sprite_name.chi_trad = "飛靴";
				sprite_name.chi_simp = "飞靴";
				sprite_name.eng = "Booster";
				sprite_name.fr = "Accélérateur";
				sprite_name.gm = "Booster";
				sprite_name.it = "Booster";
				sprite_name.pt = "Intensificador";
				sprite_name.sp = "Amplificador";
				sprite_name.ru = "Усилитель";
				
				
				if( Envirement.Instance.languege.Equals( "kor" ) )
				{
					label_text.text = string.Format( "부스터 아이템의 지속 시간을\n{0}{1} 초[-] 증가시켜 줍니다", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "jap" ) )
				{
					label_text.text = string.Format( "ブースターアイテムの持続時間が{0}{1}秒[-]増加します。", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "chitrad" ) ) {
					label_text.text = string.Format( "飛靴道具持續時間增加{0}{1}秒[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "chisimp" ) ) {
					label_text.text = string.Format( "飞靴道具持续时间增加{0}{1}秒[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "frn" ) ) {
					label_text.text = string.Format( "Augmente la durée d'élément de booster par {0}{1} secondes[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "ger" ) ) {
					label_text.text = string.Format( "Erhöht die Dauer des Beschleunigungselementes um {0}{1} Sekunden[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "ital" ) ) {
					label_text.text = string.Format( "Aumenta la durata dell’articolo booster di  {0}{1} secondi[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value  );
				}else if( Envirement.Instance.languege.Equals( "por" ) ) {
					label_text.text = string.Format( "Aumenta a duração do artigo de impulsionador por {0}{1} segundos[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "span" ) ) {
					label_text.text = string.Format( "Aumenta la duración del elemento de refuerzo por {0}{1} segundos[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "rus" ) ) {
					label_text.text = string.Format( "Увеличивает продолжительность элемента ускорения на {0}{1} секунд[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else
				{
					label_text.text = string.Format( "Increases booster item duration by {0}{1} seconds[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}
			}else if( type == Ability.AbilityType.TIMESTOP_TIMEUP )
			{
				if( sprite_icon != null )
				{
					sprite_icon.spriteName = "icon_ex_timestopper";
				}
				
				sprite_name.kor = "타임스토퍼";
				sprite_name.jap = "タイムストッパー";
				sprite_name.chi_trad = "時間停止器";
				sprite_name.chi_simp = "时间停止器";
				sprite_name.eng = "Time Stoper";
				sprite_name.fr = "Stoppeur du temps";
				sprite_name.gm = "Zeit Stopper";
				sprite_name.it = "Arresto del Tempo";
				sprite_name.pt = "Stopper de Tempo";
				sprite_name.sp = "Tiempo de parada ";
				sprite_name.ru = "Останов времени";
				
				if( Envirement.Instance.languege.Equals( "kor" ) )
				{
					label_text.text = string.Format( "타임스토퍼 아이템 지속 시간\n을{0}{1} 초[-] 증가시켜 줍니다", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
					
				}else if( Envirement.Instance.languege.Equals( "jap" ) )
				{
					label_text.text = string.Format( "タイムストッパーアイテムの持続時間が{0}{1}秒[-]増加します。", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "chitrad" ) ) {
					label_text.text = string.Format( "時間停止道具持續時間增加{0}{1}秒[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "chisimp" ) ) {
					label_text.text = string.Format( "时间停止道具持续时间增加{0}{1}秒[-]", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "frn" ) ) {
					label_text.text = string.Format( "Augmente la durée d'élément d'arrêt par {0}{1} secondes[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "ger" ) ) {
					label_text.text = string.Format( "Erhöht die Dauer des Zeit-Stopper-Elementes um {0}{1} Sekunden[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "ital" ) ) {
					label_text.text = string.Format( "Aumenta la durata dell’articolo arresto del tempo di {0}{1} secondi[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value  );
				}else if( Envirement.Instance.languege.Equals( "por" ) ) {
					label_text.text = string.Format( "Aumenta a duração do artigo do stopper do tempo por {0}{1} segundos[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "span" ) ) {
					label_text.text = string.Format( "Aumenta la duración de la unidad de parada por {0}{1} segundos[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else if( Envirement.Instance.languege.Equals( "rus" ) ) {
					label_text.text = string.Format( "Увеличивает продолжительность элемента остановки времени на {0}{1} секунд[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}else
				{
					// English fallback for unmatched language codes, as at the end of every
					// description chain here.
					label_text.text = string.Format( "Increases time stopper item duration by {0}{1} seconds[-].", ( value >= 0 )? "[00ff00]": "[ff0000]", value );
				}
			}
			
			// Shared by all non-DEFAULT branches, so each calls Init once after its names are set.
			// It also runs for an unmatched type, reapplying whatever names the component already
			// held.
			sprite_name.Init();
		}
	}
}
