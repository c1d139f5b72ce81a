namespace MelteBex.DataModels.MySysML2.DTO
{
    /// <summary>
    /// Common shape of all SysML v2 DTOs: every element carries its element id.
    /// </summary>
    public interface IDtoBase
    {
        string ElementId { get; set; }
    }
}
