namespace IS.Gantt.CommandApi
{
    /// <summary>
    /// The gender of a user; the value doubles as an image index in the user list.
    /// </summary>
    public enum Genders
    {
    }
}
