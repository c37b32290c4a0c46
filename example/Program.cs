// The library's one short example: two units, one of them joined to a project as a sub-unit,
// read back through the business layer.
using System;
using BLL;

class Program
{
    static void Main()
    {
        string projectId = SQLHelper.GetNewID();
        string main = SQLHelper.GetNewID(), sub = SQLHelper.GetNewID();
        Base_UnitService.AddUnit(new Model.Base_Unit { UnitId = main, UnitCode = "01", UnitName = "Main contractor", IsMain = true, IsSubUnit = false });
        Base_UnitService.AddUnit(new Model.Base_Unit { UnitId = sub, UnitCode = "02", UnitName = "Pipe subcontractor", IsSubUnit = true });
        Project_UnitService.AddProject_Unit(new Model.Project_Unit { ProjectId = projectId, UnitId = sub, UnitType = "4", InTime = DateTime.Today });

        Console.WriteLine("Units: " + ConvertObject.ConvertUnitNameById(main + "|" + sub));
        foreach (Model.Base_Unit unit in Base_UnitService.GetSubUnits(projectId))
        {
            Console.WriteLine("Sub-unit of the project: " + unit.UnitCode + " " + unit.UnitName);
        }
        Console.WriteLine("Its type in the project: " + Base_UnitService.ConvertUnitTypeStr(Project_UnitService.GetProject_UnitByProjectIdUnitId(projectId, sub).UnitType));
    }
}
