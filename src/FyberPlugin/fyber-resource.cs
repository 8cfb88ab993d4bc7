/*
 * Defines user connection, education, ethnicity and gender enumerations; no member has an explicit
 * value, so each equals its position counted from zero.
 */
namespace FyberPlugin
{
	public enum UserConnection
	{
		wifi,
		three_g,
	}
	public enum UserEducation
	{
		other,
		none,
		high_school,
		in_college,
		some_college,
		associates,
		bachelors,
		masters,
		doctorate,
	}
	public enum UserEthnicity
	{
		asian,
		black,
		hispanic,
		indian,
		middle_eastern,
		native_american,
		pacific_islander,
		white,
		other,
	}
	public enum UserGender
	{
		male,
		female,
		other,
	}
}
