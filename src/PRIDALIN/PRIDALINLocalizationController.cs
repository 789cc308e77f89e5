using System;

namespace PRIDALIN
{
	/// <summary>
	/// The language chosen for the game's texts; languageChanged tells the screens that show them.
	/// </summary>
	public class PRIDALINLocalizationController
	{
		public enum Language
		{
			English,
			Spanish,
			Arabic,
			Chinese,
			French,
			Japanese,
			Russian,
			Korean,
			Dutch,
			Hindi,
			German
		}

		public static readonly PRIDALINLocalizationController Instance = new PRIDALINLocalizationController();
		static Language selected = Language.English;
		public event Action languageChanged;

		public static Language GetSelectedLanguage
		{
			get { return selected; }
		}

		public void SelectLanguage(Language language)
		{
			selected = language;
			if (languageChanged != null)
				languageChanged();
		}
	}
}
