/*
 * Two project shapes: the project model plus an isExists integer, and a plain id, code and name
 * holder.
 */
namespace BLL
{
    public class BaseProjectOutput : Model.Base_Project
    {
        public int isExists { get; set; }
    }


    public class BaseProject
    {
        public string ProjectId { get; set; }

        public string ProjectCode { get; set; }

        public string ProjectName { get; set; }
    }

}
