/*
 * Represents one agenda question of a general-meeting protocol and works in both directions. It is
 * filled either from a database row through FillFromRow or from a decision already held in the
 * GIS, and it builds the MadeDecision to send. Reference values are resolved through the shared
 * Client.tempData lists for question types, house management types and capital-repair forming
 * methods, always by exact display name. Equals compares every voting field, so a locally loaded
 * question can be checked against one read back from the GIS.
 */
using GisGkhHttp.Model.Voting.AdditionalClasses;
using GisGkhHttp.Model.Votes;
using FenveVik.Helpers;
using System;
using System.Linq;

namespace GisGkhHttp.Data.Protocol
{
    internal class DataQuestion : DataBase, IEquatable<DataQuestion>
    {
        public string Type { get; set; }
        public string Question { get; set; }
        public double? VoteCount { get; set; }
        public double? True { get; set; }
        public double? False { get; set; }
        public double? Abstent { get; set; }
        public string Desicion { get; set; }

        public string HouseManagmentType { get; set; }

        public string CapRemontFond { get; set; }
        public DataQuestion(ProfileDataHelper dataHelper, DBSetExtension.DBRow row) : base(dataHelper, row)
        {

        }
        /// <summary>
        /// Trailing spaces are trimmed from the type so it matches the reference names compared in
        /// GetCreateData. The four vote numbers default to 0 when null and are rounded to two
        /// decimals, so 45.678 becomes 45.68. As a result, they are never null after this method
        /// runs.
        /// </summary>
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            this.Type = this.GetDBValue<string>("PROTQUESTION_TYPE").TrimEnd();
            this.Question = this.GetDBValue<string>("PROTQUESTION_QUESTION");
            this.True = Math.Round(this.GetDBValue<double?>("PROTQUESTION_TRUE") ?? 0, 2);
            this.False = Math.Round(this.GetDBValue<double?>("PROTQUESTION_FALSE") ?? 0, 2);
            this.Abstent = Math.Round(this.GetDBValue<double?>("PROTQUESTION_ABSTENT") ?? 0, 2);
            this.Desicion = this.GetDBValue<string>("PROTQUESTION_DESICION");
            this.VoteCount = Math.Round(this.GetDBValue<double?>("PROTQUESTION_VOTECOUNT") ?? 0, 2);
            this.HouseManagmentType = this.GetDBValue<string>("PROTQUESTION_MKDTYPE");
            this.CapRemontFond = this.GetDBValue<string>("PROTQUESTION_CAPREPFOND");
        }
        /// <summary>
        /// Builds a question from a GIS decision. The question type's code is looked up by
        /// FieldValue1 and its FieldValue2 becomes Type, the reverse of the mapping in
        /// GetCreateData. Single throws if the code is absent or repeated. Vote values here are
        /// copied without rounding.
        /// </summary>
        public DataQuestion(ProfileDataHelper dataHelper, MadeDecision gisData) : base(dataHelper)
        {
            var QuestionTypegisData = Client.tempData.GeneralMeetingDecisionsType.Where(p => p.FieldValue1 == gisData.Question.QuestionType.Code).Single();
            this.VoteCount = gisData.SummaryVoteCount;
            this.Type = QuestionTypegisData.FieldValue2.TrimEnd();
            this.Question = gisData.Question.QuestionName;
            this.True = gisData.VotingResultTrue;
            this.False = gisData.VotingResultFalse;
            this.Abstent = gisData.VotingResultAbstent;
            this.HouseManagmentType = gisData.Question.HouseManagementType?.HouseManagementTypeName;
            this.Desicion = gisData.VotingResume.GetText();
            CapRemontFond = gisData.Question.MajorRepairsFormingMethod?.MajorRepairsFormingMethod;
        }

        /// <summary>
        /// Заполняет объект, который будет отправлен в ГИС
        /// </summary>
        /// <returns></returns>
        internal MadeDecision GetCreateData()
        {
            // Validates in a fixed order and throws on the first problem found. The order is:
            // question type, then any type-specific reference, total votes, question text, votes
            // for, against, abstained, and finally the decision.
            MadeDecision data = new MadeDecision();
            data.Question = new Question();
            //тип вопроса
            if (!string.IsNullOrEmpty(this.Type))
            {
                // Type is matched to FieldValue2 by exact text. The match supplies the code
                // (FieldValue1) and Guid sent to the GIS, and a duplicate name makes
                // SingleOrDefault throw.
                var currentQuestionType = Client.tempData.GeneralMeetingDecisionsType.Where(p => p.FieldValue2 == this.Type).SingleOrDefault();
                if (currentQuestionType != null)
                {
                    var QuestionType = new GisGkhHttp.Model.Voting.AdditionalClasses.QuestionType();
                    QuestionType.Code = currentQuestionType.FieldValue1;
                    QuestionType.Guid = currentQuestionType.Guid;
                    data.Question.QuestionType = QuestionType;
                    // Only the management-method and capital-repair-fund question types need an
                    // extra reference value. Every other type goes straight to the vote count.
                    if (currentQuestionType.FieldValue2 == "Выбор способа управления многоквартирным домом")
                    {
                        if (string.IsNullOrEmpty(HouseManagmentType))
                        {
                            throw new Exception("Не заполнено поле \"Способ управления мкд\"");
                        }
                        else
                        {
                            // The house management type is matched by exact name; no match throws
                            // with that name in the message.
                            var HouseManagmentTypedata = Client.tempData.HouseManagementTypes.Where(p => p.HouseManagementTypeName == this.HouseManagmentType).SingleOrDefault();
                            if (HouseManagmentTypedata == null)
                            {
                                throw new Exception("В справочнике \"Способы управления МКД\" не найден элемент, соотвествующий наименованию " + this.HouseManagmentType);
                            }
                            else
                            {
                                var HouseManagmentType = new GisGkhHttp.Model.HouseManagementType();
                                HouseManagmentType.Code = HouseManagmentTypedata.Code;
                                HouseManagmentType.Guid = HouseManagmentTypedata.Guid;
                                data.Question.HouseManagementType = HouseManagmentType;
                            }
                        }
                    }
                    else if (currentQuestionType.FieldValue2 == "Выбор способа формирования фонда капитального ремонта")
                    {
                        if (string.IsNullOrEmpty(CapRemontFond))
                        {
                            throw new Exception("Не заполнено поле \"Способ формирования фонда капитального ремонта\"");
                        }
                        else
                        {
                            // The same exact-name lookup, this time against the capital-repair
                            // forming-methods reference.
                            var CapRemontFondData = Client.tempData.RepairsFormingMethods.Where(p => p.MajorRepairsFormingMethodName == this.CapRemontFond).SingleOrDefault();
                            if (CapRemontFondData == null)
                            {
                                throw new Exception("В справочнике \"Способы формирования фонда капитального ремонта\" не найден элемент, соотвествующий наименованию " + this.CapRemontFond);
                            }
                            else
                            {
                                var FormingMethodCRFond = new MajorRepairsFormingMethodData();
                                FormingMethodCRFond.Code = CapRemontFondData.Code;
                                FormingMethodCRFond.Guid = CapRemontFondData.Guid;
                                data.Question.MajorRepairsFormingMethod = FormingMethodCRFond;
                            }
                        }
                    }
                    if (this.VoteCount != null)
                    {
                        // The question type's parent element is found by comparing Guids as
                        // strings, and its FieldValue1 is parsed as an integer. Single throws if
                        // the parent is missing, and Convert.ToInt32 throws if the value is not
                        // numeric.
                        int VoteTypeParrentGuid = Convert.ToInt32(Client.tempData.GeneralMeetingDecisionsType.Where(p => p.Guid.ToString() == currentQuestionType.ParentGuid.ToString()).Single().FieldValue1);
                        // Because && binds tighter than ||, the first clause is the inclusive
                        // range from IndependentlyResolvedByOwners to AdoptionOfMeetingRules. That
                        // range, plus the three single types listed, counts as owners' votes, and
                        // any other parent counts as members' votes. In both cases the total is
                        // also written to SummaryVoteCount.
                        if (VoteTypeParrentGuid >= (int)GeneralMeetingAgendaItemType.IndependentlyResolvedByOwners &&
                            VoteTypeParrentGuid <= (int)GeneralMeetingAgendaItemType.AdoptionOfMeetingRules ||
                            (int)GeneralMeetingAgendaItemType.ToApproveProposalsByOwners == VoteTypeParrentGuid ||
                            (int)GeneralMeetingAgendaItemType.ToApproveProposalsByMembers == VoteTypeParrentGuid ||
                            (int)GeneralMeetingAgendaItemType.ProposedByOwners == VoteTypeParrentGuid)
                        {
                            data.OwnersSummaryVoteCount = this.VoteCount;
                            data.SummaryVoteCount = this.VoteCount;
                        }
                        else
                        {
                            data.MembersSummaryVoteCount = this.VoteCount;
                            data.SummaryVoteCount = this.VoteCount;
                        }
                    }
                    else
                    {
                        throw new Exception("Не заполнено обязательное поле \"Общее кол-во голосов\"");
                    }
                }
                else
                {
                    throw new Exception("Не найден элемент справочника \"Тип вопроса\", соотвествующий значению " + this.Type);
                }
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле \"Тип вопроса\"");
            }

            //вопрос
            if (!String.IsNullOrEmpty(this.Question))
            {
                data.Question.QuestionName = this.Question;
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле \"Вопрос\"");
            }
            //голосов за
            if (this.True != null)
            {
                data.VotingResultTrue = this.True;
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле \"За (голосов)\"");
            }
            //голосов против
            if (this.False != null)
            {
                data.VotingResultFalse = this.False;
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле \"Против (голосов)\"");
            }
            //голосов воздержался
            if (this.Abstent != null)
            {
                data.VotingResultAbstent = this.Abstent;
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле \"Воздержался (голосов)\"");
            }
            //решение
            if (!String.IsNullOrEmpty(this.Desicion))
            {
                // Only these two exact strings are accepted. Anything else, including a different
                // letter case or extra spaces, throws.
                if (this.Desicion == "Решение не принято")
                {
                    data.VotingResume = Model.Voting.Enums.VotingResumeEnum.DECISION_IS_NOT_MADE;
                }
                else if (this.Desicion == "Решение принято")
                {
                    data.VotingResume = Model.Voting.Enums.VotingResumeEnum.DECISION_IS_MADE;
                }
                else
                {
                    throw new Exception("Не распознано значение обязательного поля \"Решение\"");
                }
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле \"Решение\"");
            }
            return data;
        }
        /// <summary>
        /// Compares field by field with ==, so two null strings are equal, and nullable doubles
        /// match only when both are null or hold the same value. Thanks to FillFromRow's
        /// two-decimal rounding, a stored 10.004 equals a GIS value of 10.00.
        /// </summary>
        public bool Equals(DataQuestion other)
        {
            if (Abstent != other.Abstent)
            {
                return false;
            }
            if (Desicion != other.Desicion)
            {
                return false;
            }
            if (False != other.False)
            {
                return false;
            }
            if (Question != other.Question)
            {
                return false;
            }
            if (True != other.True)
            {
                return false;
            }
            if (Type != other.Type)
            {
                return false;
            }
            if (VoteCount != other.VoteCount)
            {
                return false;
            }
            if (CapRemontFond != other.CapRemontFond)
            {
                return false;
            }
            if (HouseManagmentType != other.HouseManagmentType)
            {
                return false;
            }
            return true;
        }
    }
}
