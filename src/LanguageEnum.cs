/// <summary>
/// Thirteen two-letter language codes, in the global namespace, with en first.
/// </summary>
public enum LanguageEnum {en, sv, de, fr, es, pt, it, ru, th, id, zh, ja, ko}
