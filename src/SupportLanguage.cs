//支持的语言, in the order of PunishmentHolder's lists
public enum SupportLanguage
{
	English,
	Chinese,
	Japanese,
	Korean,
	Thai,
	Vietnamese,
	Indonesian,
	Russian,
	Spanish,
	Portuguese
}
