/*
 * Checks the law-and-regulation and construction-standard services. Each test adds a row under a
 * key from NewId, reads it back after Web.BeginRequest(), then updates it with a fresh object and
 * deletes it. Fields left out of an update object come back null afterwards. The code checks take
 * the id being edited, the code and a type, and report a clash only with another row of the same
 * type.
 */
using System;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class LawAndStandardTests : WebTest
    {
        [Fact]
        public void LawsAndRegulationsAreAddedUpdatedAndDeleted()
        {
            string id = NewId(), type = NewId();
            Common_LawRegulationService.AddLawRegulation(new Common_LawRegulation { LawRegulationId = id, LawRegulationCode = 7, LawRegulationName = "Safety law", Type = type, ApproveDate = new DateTime(2020, 5, 1), IsModel = true });
            Web.BeginRequest();
            var stored = Common_LawRegulationService.GetLawRegulationByLawRegulationId(id);
            Assert.Equal("Safety law", stored.LawRegulationName);
            Assert.Equal(new DateTime(2020, 5, 1), stored.ApproveDate);

            // Code 7 becomes 8, and the approve date, which is not passed, reads null.
            Common_LawRegulationService.UpdateLawRegulation(new Common_LawRegulation { LawRegulationId = id, LawRegulationCode = 8, LawRegulationName = "Revised", Type = type });
            Web.BeginRequest();
            stored = Common_LawRegulationService.GetLawRegulationByLawRegulationId(id);
            Assert.Equal(8, stored.LawRegulationCode);
            Assert.Equal("Revised", stored.LawRegulationName);
            Assert.Null(stored.ApproveDate);

            Common_LawRegulationService.DeleteLawRegulation(id);
            Web.BeginRequest();
            Assert.Null(Common_LawRegulationService.GetLawRegulationByLawRegulationId(id));
            // Once the row is gone, deleting or updating it again throws InvalidOperationException
            // instead of doing nothing.
            Assert.Throws<InvalidOperationException>(() => Common_LawRegulationService.DeleteLawRegulation(id));
            Assert.Throws<InvalidOperationException>(() => Common_LawRegulationService.UpdateLawRegulation(new Common_LawRegulation { LawRegulationId = id }));
        }

        [Fact]
        public void LawCodesAreUniqueWithinTheirType()
        {
            string id = NewId(), type = NewId();
            Common_LawRegulationService.AddLawRegulation(new Common_LawRegulation { LawRegulationId = id, LawRegulationCode = 3, Type = type });
            // Arguments are the id being edited, the code and the type. Code 3 clashes for another
            // id in the same type. It does not clash for the row itself, for code 4, or for
            // another type.
            Assert.True(Common_LawRegulationService.IsExistLawRegulationCode(NewId(), 3, type));
            Assert.False(Common_LawRegulationService.IsExistLawRegulationCode(id, 3, type));
            Assert.False(Common_LawRegulationService.IsExistLawRegulationCode(NewId(), 4, type));
            Assert.False(Common_LawRegulationService.IsExistLawRegulationCode(NewId(), 3, NewId()));
        }

        [Fact]
        public void ConstructionStandardsAreAddedUpdatedAndDeleted()
        {
            string id = NewId(), type = NewId();
            Common_ConstructionStandardService.AddConstructionStandardList(new Common_ConstructionStandardList { StandardId = id, StandardCode = 1, StandardGrade = "GB", StandardNo = "GB 50235", StandardName = "Pipes", Type = type, IsSelected90 = true });
            Web.BeginRequest();
            var stored = Common_ConstructionStandardService.GetConstructionStandardByStandardId(id);
            Assert.Equal("GB 50235", stored.StandardNo);
            Assert.True(stored.IsSelected90);

            // StandardNo is left out of this object, so it reads null afterwards. IsSelected90
            // goes from true to false.
            Common_ConstructionStandardService.UpdateConstructionStandardList(new Common_ConstructionStandardList { StandardId = id, StandardCode = 2, StandardGrade = "SH", StandardName = "Pipes 2", Type = type, IsSelected90 = false });
            Web.BeginRequest();
            stored = Common_ConstructionStandardService.GetConstructionStandardByStandardId(id);
            Assert.Equal(2, stored.StandardCode);
            Assert.Null(stored.StandardNo);
            Assert.False(stored.IsSelected90);

            Common_ConstructionStandardService.DeleteConstructionStandardList(id);
            Web.BeginRequest();
            Assert.Null(Common_ConstructionStandardService.GetConstructionStandardByStandardId(id));
            // A second delete of the same id throws.
            Assert.Throws<InvalidOperationException>(() => Common_ConstructionStandardService.DeleteConstructionStandardList(id));
        }

        [Fact]
        public void StandardCodesAreUniqueWithinTheirTypeAndGradesAreListedOnceTrimmed()
        {
            string id = NewId(), type = NewId(), grade = "Grade " + NewId();
            // Both rows carry the same grade with two trailing spaces.
            Common_ConstructionStandardService.AddConstructionStandardList(new Common_ConstructionStandardList { StandardId = id, StandardCode = 5, StandardGrade = grade + "  ", Type = type });
            Common_ConstructionStandardService.AddConstructionStandardList(new Common_ConstructionStandardList { StandardId = NewId(), StandardCode = 6, StandardGrade = grade + "  ", Type = type });
            Assert.True(Common_ConstructionStandardService.IsExistStandardCode(NewId(), 5, type));
            Assert.False(Common_ConstructionStandardService.IsExistStandardCode(id, 5, type));
            Assert.False(Common_ConstructionStandardService.IsExistStandardCode(NewId(), 7, type));
            Assert.False(Common_ConstructionStandardService.IsExistStandardCode(NewId(), 5, NewId()));

            // The grade list holds the trimmed grade exactly once, although two rows use it.
            var grades = Common_ConstructionStandardService.GetStandardGradeList();
            Assert.Single(grades, x => x.StartsWith(grade));
            Assert.Contains(grade, grades);
        }
    }
}
