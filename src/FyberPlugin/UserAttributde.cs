/*
 * User profile attribute enums for gender, marital status, education, ethnicity, orientation and
 * connection. Members are lowercase with underscores, so their ToString text reads as written, for
 * example high_school or three_g. Inserting a member shifts the integer value of every member
 * after it.
 */
namespace FyberPlugin
{
    public enum UserGender
    {
        male,
        female,
        other
    }

    public enum UserMaritalStatus
    {
        single,
        relationship,
        married,
        divorced,
        engaged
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
        doctorate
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
        other
    }

    public enum UserSexualOrientation
    {
        straight,
        bisexual,
        gay,
        unknown
    }

    public enum UserConnection
    {
        wifi,
        three_g
    }
}
