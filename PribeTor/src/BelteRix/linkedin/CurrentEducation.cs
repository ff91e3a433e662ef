/*
 * Plain holder for one education entry: degree, field of study, and start and end years. Each is a
 * string with a get/set property, so years are not parsed or checked when set.
 */
namespace BelteRix.linkedin
{
    public class CurrentEducation
    {
         string _degree ;

      public string degree
      {
        set { _degree  = value; }
        get { return _degree; }
      }

      string _endDateYear;

      public string endDateYear
      {
        set { _endDateYear  = value; }
        get { return _endDateYear; }
      }

      string _startDateYear;

      public string startDateYear
      {
        set { _startDateYear  = value; }
        get { return _startDateYear; }
      }

      string _fieldOfStudy ;

      public string fieldOfStudy
      {
        set { _fieldOfStudy  = value; }
        get { return _fieldOfStudy; }
      }
    }
}
