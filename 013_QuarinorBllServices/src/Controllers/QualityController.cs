/*
 * Serves HTTP GET endpoints under the quality route. Each one looks up a session by id in
 * SessionManager.sessionStorage, locks it, and forwards to session methods for metric baselines,
 * creating and deleting requirements, module correctness, pattern lists, and per-requirement
 * quality. Every endpoint answers 400 for an empty or unknown session id and turns any exception
 * thrown inside its try into a 500 carrying the exception message. The correctness report takes
 * two calls: GetCorrectnessReportForCurrentModule caches the generated file's bytes in
 * SessionManager.fileStorage under a file id and deletes the file, and Download later takes those
 * bytes out by session id and file id. GetQualityForWorkProduct and SaveRequirement first switch a
 * DNG widget session to the requested project and module, then find the work product by URI or by
 * code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using Microsoft.AspNetCore.Mvc;
using OSLC4Net.Core.Model;
using Quarinor.Authoring.Library.WS;
using Quarinor.Bll;
using Quarinor.Bll.Services.Core.Errors;
using Quarinor.Bll.Services.Core.Sessions;
using Quarinor.Bll.Services.Managers;
using Quarinor.Bll.Services.Properties;
using Quarinor.Bll.Services.Sessions;
using Quarinor.Dal;
using Quarinor.Face;
using Quarinor.Face.Authoring;
using Quarinor.Face.Dng;
using System.ComponentModel.DataAnnotations;
using Core.Enums;

namespace Quarinor.Bll.Services.Controllers
{
    /// <summary>
    /// The class route prefixes every action, so each constant below becomes a path segment after
    /// quality, for example quality/GetCurrentBaseline. Each action locks the session object it
    /// resolved, so concurrent requests on one session run one at a time while different sessions
    /// proceed independently.
    /// </summary>
    [Route("quality")]
    public class QualityController : Controller
    {
        /// <summary>
        /// These private route segments are used only in the Route attributes of the correctness,
        /// report and download actions in this class.
        /// </summary>
        private const string calculateCorrectnessForModule = "calculateCorrectnessQualityForCurrentModule";
        private const string getCorrectnessChartForModule = "getCorrectnessDataForChartForCurrentModule";
        private const string getCorrectnessReportForModule = "getCorrectnessReportForCurrentModule";
        private const string downloadReportRoute = "download";

        /// <summary>
        /// These public route segments can be read from outside the class; each one matches the
        /// Route attribute of one action below.
        /// </summary>
        public const string getMetricSetBaselinesRoute = "GetMetricSetBaselines";
        public const string getPatternsGroups = "getPatternGroups";
        public const string getPatterns = "getPatterns";
        public const string getCurrentBaselineRoute = "GetCurrentBaseline";
        public const string hasCurrentModuleMetricsRoute = "HasCurrentModuleMetrics";
        public const string createRequirementInCurrentFolder = "createRequirementInCurrentFolder";
        public const string deleteRequirement = "deleteRequirement";
        public const string deleteRequirementInCurrentModule = "deleteRequirementInCurrentModule";
        public const string setMetricBaselineToCurrentModuleRoute = "SetMetricBaselineToCurrentModule";
        /// <summary>
        /// Route segments for the per-requirement quality and save actions, which take the long DNG
        /// parameter lists.
        /// </summary>
        private const string GetQualityRouteForWorkproduct = "getQualityForWorkproduct";
        private const string saveRequirement = "saveRequirement";

        /// <summary>
        /// Maps a path to a MIME type by its lower-cased extension, so report.XLSX and report.xlsx
        /// give the same type. The dictionary indexer throws KeyNotFoundException for any extension
        /// not in the table, including the empty extension of an empty path, and the calling
        /// action's catch turns that into a 500.
        /// </summary>
        private string GetContentType(string path)
        {
            var types = GetMimeTypes();
            var ext = Path.GetExtension(path).ToLowerInvariant();
            return types[ext];
        }

        /// <summary>
        /// Builds a new table on each call. Keys keep the leading dot because Path.GetExtension
        /// returns it, so .csv maps to text/csv.
        /// </summary>
        private Dictionary<string, string> GetMimeTypes()
        {
            return new Dictionary<string, string>
            {
                {".txt", "text/plain"},
                {".pdf", "application/pdf"},
                {".doc", "application/vnd.ms-word"},
                {".docx", "application/vnd.ms-word"},
                {".xls", "application/vnd.ms-excel"},
                {".xlsx", "application/vnd.openxmlformatsofficedocument.spreadsheetml.sheet"},
                {".png", "image/png"},
                {".jpg", "image/jpeg"},
                {".jpeg", "image/jpeg"},
                {".gif", "image/gif"},
                {".csv", "text/csv"}
            };
        }

        /// <summary>
        /// Returns the session's metric set baselines with status 200 whenever the session exists.
        /// success is true on this path in every case, so whether the lookup worked shows only in
        /// the nested errorCode.
        /// </summary>
        [HttpGet]
        [Route(getMetricSetBaselinesRoute)]
        [Display(Description = "getMetricSetBaselinesDescription")]
        public ObjectResult GetMetricSetBaselines(string sessionId)
        {
            // Starts at the zero ErrorCode; the out argument in the response body assigns it
            // before it is read.
            ErrorCode errorCode = 0;
            ObjectResult res = null;

            try
            {
                // A null or empty id short-circuits before the dictionary lookup, and an id
                // missing from sessionStorage takes the same 400 path.
                if (!string.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out var session))
                {
                    // Holding the session's monitor keeps other requests on the same session from
                    // running between the session call and the read of its error code.
                    lock (session)
                    {

                        // Anonymous-object members are evaluated in the order written, so
                        // GetMetricSetBaselines runs and sets errorCode before the errorCode
                        // member reads it. Putting errorCode first would report the initial zero.
                        res = StatusCode(
                            200,
                            new
                            {
                                success = true,
                                metricSetBaselines = session.GetMetricSetBaselines(out errorCode),
                                errorCode = new
                                {
                                    errorCode = (int) errorCode,
                                    errorMessage = ErrorMessage.GetErrorMessage(errorCode)
                                }
                            }
                        );
                    }
                }
                else
                {
                    // The body for a missing session holds only the resource text, with no success
                    // or errorCode fields.
                    res = StatusCode(400, new
                    {
                        errorMessage = Resource.ErrorSessionNotFound
                    });
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown inside the try, including one from the session call or the
                // error-message lookup, ends here with its message as the body.
                res = StatusCode(500, new
                {
                    errorMessage = ex.Message
                });
            }

            return res;
        }
        /// <summary>
        /// Same shape as the baselines action, but the payload field is baseline and holds what
        /// GetCurrentBaseline returns.
        /// </summary>
        [HttpGet]
        [Route(getCurrentBaselineRoute)]
        [Display(Description = "getCurrentBaselineDescription")]
        public ObjectResult GetCurrentBasline(string sessionId)
        {
            ErrorCode errorCode = 0;
            ObjectResult res = null;

            try
            {
                if (!String.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out var session))
                {
                    lock (session)
                    {

                        // baseline is evaluated before errorCode, so the nested code belongs to
                        // this call.
                        res = StatusCode(
                            200,
                            new
                            {
                                success = true,
                                baseline = session.GetCurrentBaseline(out errorCode),
                                errorCode = new
                                {
                                    errorCode = (int) errorCode,
                                    errorMessage = ErrorMessage.GetErrorMessage(errorCode)
                                }
                            }
                        );
                    }
                }
                else
                {
                    res = StatusCode(400, new
                    {
                        errorMessage = Resource.ErrorSessionNotFound
                    });
                }
            }
            catch (Exception ex)
            {
                res = StatusCode(500, new
                {
                    errorMessage = ex.Message
                });
            }

            return res;
        }

        /// <summary>
        /// Returns in hasMetrics whatever HasCurrentModuleMetrics gives. Both hasMetrics and the
        /// nested errorCode come from that one call, so clients read them together.
        /// </summary>
        [HttpGet]
        [Route(hasCurrentModuleMetricsRoute)]
        [Display(Description = "hasCurrentModuleMetricsDescription")]
        public ObjectResult HasCurrentModuleMetrics(string sessionId)
        {
            ErrorCode errorCode = 0;
            ObjectResult res;

            try
            {
                if (!String.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out var session))
                {
                    lock (session)
                    {
                        // hasMetrics is listed before errorCode, so the out value is set before it
                        // is serialized into the nested object.
                        res = StatusCode(
                            200,
                            new
                            {
                                success = true,
                                hasMetrics = session.HasCurrentModuleMetrics(out errorCode),
                                errorCode = new
                                {
                                    errorCode = (int) errorCode,
                                    errorMessage = ErrorMessage.GetErrorMessage(errorCode)
                                }
                            }
                        );
                    }
                }
                else
                {
                    res = StatusCode(400, new
                    {
                        errorMessage = Resource.ErrorSessionNotFound
                    });
                }
            }
            catch (Exception ex)
            {
                res = StatusCode(500, new
                {
                    errorMessage = ex.Message
                });
            }

            return res;
        }

        /// <summary>
        /// Creates a work product through AuthorNewWorkproduct with a null argument and returns its
        /// internal code. If the call returns null, the null-conditional makes
        /// newWorkProductInternalCode null while success stays true.
        /// </summary>
        [HttpGet]
        [Route(createRequirementInCurrentFolder)]
        [Display(Description = "createRequirementInCurrentFolder")]
        public ObjectResult CreateRequirementInCurrentFolder(string sessionId)
        {
            ObjectResult res;

            try
            {
                if (!string.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out var session))
                {
                    lock (session)
                    {
                        // errorCode is fixed at zero here because this path has no error code to
                        // report. A failure shows only as a null code, or as the 500 below if the
                        // call throws.
                        res = StatusCode(
                            200,
                            new
                            {
                                success = true,
                                newWorkProductInternalCode = session.AuthorNewWorkproduct(null)?.WorkProductInternalCode,
                                errorCode = new
                                {
                                    errorCode = 0,
                                    errorMessage = ErrorMessage.GetErrorMessage(0)
                                }
                            }
                        );
                    }
                }
                else
                {
                    res = StatusCode(400, new
                    {
                        errorMessage = Resource.ErrorSessionNotFound
                    });
                }
            }
            catch (Exception ex)
            {
                res = StatusCode(500, new
                {
                    errorMessage = ex.Message
                });
            }

            return res;
        }

        /// <summary>
        /// Removes a work product named by artifactURI. The value is tried first as a DNG URI and
        /// then as a work product code, so the same parameter accepts either form.
        /// </summary>
        [HttpGet]
        [Route(deleteRequirement)]
        [Display(Description = "createRequirementInCurrentFolder")]
        public ObjectResult DeleteRequirement(string sessionId, string artifactURI)
        {
            ObjectResult res;

            try
            {
                if (!string.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out var session))
                {
                    lock (session)
                    {
                        IWorkproductInformation wi = null;

                        // Only a DNGWidgetSession has a DngModule to search by URI; for any other
                        // session, wi stays null and the code lookup below runs.
                        if (session is DNGWidgetSession)
                        {
                            wi = (session as DNGWidgetSession)?.DngModule?.GetWorkproductByUri(artifactURI);
                        }

                        // This is the fallback for non-DNG sessions and for URIs the DNG module
                        // does not know: the value is looked up as a code in the FaceSession's
                        // Module. The cast throws InvalidCastException for a session that is not a
                        // FaceSession, and that exception reaches the 500 handler.
                        if (wi == null)
                        {
                            wi = ((FaceSession)session)?.Module?.GetWorkproductByCode(artifactURI);
                        }

                        // If neither lookup finds anything, wi is null and is still passed to
                        // RemoveNewWorkproduct. deleted carries that call's result, and errorCode
                        // is fixed at zero.
                        res = StatusCode(
                            200,
                            new
                            {
                                success = true,
                                deleted = session.RemoveNewWorkproduct(wi),
                                errorCode = new
                                {
                                    errorCode = 0,
                                    errorMessage = ErrorMessage.GetErrorMessage(0)
                                }
                            }
                        );
                    }
                }
                else
                {
                    res = StatusCode(400, new
                    {
                        errorMessage = Resource.ErrorSessionNotFound
                    });
                }
            }
            catch (Exception ex)
            {
                res = StatusCode(500, new
                {
                    errorMessage = ex.Message
                });
            }

            return res;
        }

        /// <summary>
        /// Assigns a metric set baseline, given by both id and name, to the session's current
        /// module and returns the session's result with its error code. Both values are forwarded
        /// unchecked, so a zero id or a null name reaches the session as sent.
        /// </summary>
        [HttpGet]
        [Route(setMetricBaselineToCurrentModuleRoute)]
        [Display(Description = "setMetricBaselineToCurrentModuleDescription")]
        public ObjectResult SetMetricBaselineToCurrentModule(string sessionId, int metricSetBaselineId, string metricSetBaselineName)
        {
            ErrorCode errorCode = 0;
            ObjectResult res = null;

            try
            {
                if (!string.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out var session))
                {
                    lock (session)
                    {
                        // result comes before errorCode in the initializer, so the nested code
                        // reflects the assignment attempt.
                        res = StatusCode(
                            200,
                            new
                            {
                                success = true,
                                result = session.SetMetricBaselineToCurrentModule(metricSetBaselineId, metricSetBaselineName, out errorCode),
                                errorCode = new
                                {
                                    errorCode = (int) errorCode,
                                    errorMessage = ErrorMessage.GetErrorMessage(errorCode)
                                }
                            }
                        );
                    }
                }
                else
                {
                    res = StatusCode(400, new
                    {
                        errorMessage = Resource.ErrorSessionNotFound
                    });
                }
            }
            catch (Exception ex)
            {
                res = StatusCode(500, new
                {
                    errorMessage = ex.Message
                });
            }

            return res;
        }

        /// <summary>
        /// Recalculates correctness for the current module and fetches the chart counts only if
        /// that calculation returns true. The response carries the counts, the execution time
        /// reported by the calculation, and the error code of the last session call made.
        /// </summary>
        [HttpGet]
        [Route(calculateCorrectnessForModule)]
        [Display(Description = "getQualityDescription")]
        public ObjectResult CalculateCorrectnessQualityForCurrentModule(string sessionId)
        {
            ErrorCode errorCode = 0;
            // executionTime and reqCount are out arguments, so C# guarantees the calculation
            // assigns them before extime is read; reqCount is not sent to the client.
            long executionTime;
            long reqCount;
            ObjectResult res = null;

            try
            {
                if (!string.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out var session))
                {
                    lock (session)
                    {
                        // The NLP license check comes first, so the refresh and calculation run
                        // only after it returns.
                        session.EnsureLicenseLocked(RQSApp.NLP);
                        var qualitySource = false;

                        UserInfo userInfo = null;
                        string worseGroup = null;
                        string badGroup = null;
                        string partialGroup = null;
                        string naGroup = null;
                        
                        // The null-conditional skips Refresh when the session has no Module; the
                        // calculation below still runs and decides the outcome.
                        session.Module?.Refresh();
                        // A false result leaves userInfo null, so the response has data null with
                        // success still true, and errorCode holds the calculation's code.
                        qualitySource = session.CalculateQualityForCurrentModule(out errorCode, out executionTime, out reqCount, true);
                        if (qualitySource)
                        {
                            // When this runs it overwrites errorCode, so the response then reports
                            // the chart call's code instead of the calculation's.
                            userInfo = session.GetCorrectnessDataForChart(out errorCode, out worseGroup, out badGroup, out partialGroup, out naGroup);
                        }

                        // Each count is paired with a label from the chart call: NumHigh with
                        // partialGroup, NumMedium with badGroup, NumLow with worseGroup,
                        // NumNotAvailable with naGroup, and NumNone with the fixed label from
                        // IndividualMetricAssessmentBL. Clients read both label and count from
                        // each pair.
                        res = StatusCode(
                            200,
                            new
                            {
                                success = true,
                                data = userInfo == null ? null : new
                                {
                                    high = new KeyValuePair<string, int>(partialGroup, userInfo.NumHigh),
                                    medium = new KeyValuePair<string, int>(badGroup, userInfo.NumMedium),
                                    low = new KeyValuePair<string, int>(worseGroup, userInfo.NumLow),
                                    na = new KeyValuePair<string, int>(naGroup, userInfo.NumNotAvailable),
                                    none = new KeyValuePair<string, int>(IndividualMetricAssessmentBL.NoneQualityLevelAttributeClean, userInfo.NumNone)
                                },
                                extime = executionTime,
                                errorCode = new
                                {
                                    errorCode = (int) errorCode,
                                    errorMessage = ErrorMessage.GetErrorMessage(errorCode)
                                }
                            }
                        );
                    }
                }
                else
                {
                    res = StatusCode(400, new
                    {
                        errorMessage = Resource.ErrorSessionNotFound
                    });
                }
            }
            catch (Exception ex)
            {
                res = StatusCode(500, new
                {
                    errorMessage = ex.Message
                });
            }

            return res;
        }

        /// <summary>
        /// Returns the chart counts without calling the calculation or the license check first. The
        /// label pairing matches the calculation action, so clients can read either response the
        /// same way.
        /// </summary>
        [HttpGet]
        [Route(getCorrectnessChartForModule)]
        [Display(Description = "getCorrectnessChartForModuleDescription")]
        public ObjectResult GetCorrectnessDataForChartForCurrentModule(string sessionId)
        {
            ErrorCode errorCode = 0;
            string worseGroup;
            string badGroup;
            string partialGroup;
            string naGroup;
            
            ObjectResult res;

            try
            {
                if (!string.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out var session))
                {
                    lock (session)
                    {
                        // userInfo may be null; data is then null while the 200 body still has
                        // success true and this call's errorCode.
                        var userInfo = session.GetCorrectnessDataForChart(out errorCode,
                            out worseGroup, out badGroup, out partialGroup, out naGroup);

                        res = StatusCode(
                            200,
                            new
                            {
                                success = true,
                                data = userInfo == null ? null : new
                                {
                                    high = new KeyValuePair<string, int>(partialGroup, userInfo.NumHigh),
                                    medium = new KeyValuePair<string, int>(badGroup, userInfo.NumMedium),
                                    low = new KeyValuePair<string, int>(worseGroup, userInfo.NumLow),
                                    na = new KeyValuePair<string, int>(naGroup, userInfo.NumNotAvailable),
                                    none = new KeyValuePair<string, int>(IndividualMetricAssessmentBL.NoneQualityLevelAttributeClean, userInfo.NumNone)
                                },
                                errorCode = new
                                {
                                    errorCode = (int) errorCode,
                                    errorMessage = ErrorMessage.GetErrorMessage(errorCode)
                                }
                            }
                        );
                    }
                }
                else
                {
                    res = StatusCode(400, new
                    {
                        errorMessage = Resource.ErrorSessionNotFound
                    });
                }
            }
            catch (Exception ex)
            {
                res = StatusCode(500, new
                {
                    errorMessage = ex.Message
                });
            }

            return res;
        }

        /// <summary>
        /// This is the second step of the report flow. It returns the bytes that
        /// GetCorrectnessReportForCurrentModule cached under this session and fileId, and removes
        /// them, so each fileId can be downloaded once.
        /// </summary>
        [HttpGet]
        [Route(downloadReportRoute)]
        [Display(Description = "downloadReportDescription")]
        public ActionResult Download(string sessionId, string fileId)
        {
            ObjectResult res;

            try
            {
                // The 400 below is reached only when this condition fails, because the locked
                // block always returns.
                if (!string.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out var session))
                {
                    lock (session)
                    {
                        byte[] fileContent = null;
                        string filePath = string.Empty;

                        // fileStorage is shared by all sessions, so it has its own lock. Here and
                        // in the report action it is taken inside the session lock, keeping a
                        // single lock order.
                        lock (SessionManager.fileStorage)
                        {
                            // An unknown session bucket or fileId leaves fileContent null and
                            // filePath empty.
                            if (SessionManager.fileStorage.ContainsKey(sessionId) &&
                                SessionManager.fileStorage[sessionId].ContainsKey(fileId))
                            {
                                fileContent = SessionManager.fileStorage[sessionId][fileId].Item1;
                                filePath = SessionManager.fileStorage[sessionId][fileId].Item2;

                                // Removing the entry after reading makes a repeat request with the
                                // same fileId miss. The session's bucket is dropped once it is
                                // empty, so this download leaves no empty bucket behind.
                                SessionManager.fileStorage[sessionId].Remove(fileId);
                                if (SessionManager.fileStorage[sessionId].Count == 0)
                                {
                                    SessionManager.fileStorage.Remove(sessionId);
                                }
                            }
                        }

                        // The download name is the file-name part of the stored path, and the MIME
                        // type comes from its extension. When nothing was found, the empty path
                        // has no extension, so GetContentType throws and the catch returns 500
                        // instead of a file.
                        return File(fileContent, GetContentType(filePath), Path.GetFileName(filePath));
                    }
                }

                res = StatusCode(400, new
                {
                    errorMessage = Resource.ErrorSessionNotFound
                });
            }
            catch (Exception ex)
            {
                res = StatusCode(500, new
                {
                    errorMessage = ex.Message
                });
            }

            return res;
        }

        /// <summary>
        /// This is the first step of the report flow. The session writes a correctness report file,
        /// the bytes are loaded into fileStorage under a new fileId, the file is deleted from disk,
        /// and the response gives the fileId and file name for a later Download call.
        /// </summary>
        [HttpGet]
        [Route(getCorrectnessReportForModule)]
        [Display(Description = "getCorrectnessReportForModuleDescription")]
        public ObjectResult GetCorrectnessReportForCurrentModule(string sessionId)
        {
            ErrorCode errorCode = 0;
            ObjectResult res = null;

            string filePath = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out var session))
                {
                    lock (session)
                    {
                        session.EnsureLicenseLocked(RQSApp.NLP);
                        // Report generation runs only after the license check; the moduleURI it
                        // returns is not used in the response.
                        filePath = session.GenerateCorrectnessReport(out errorCode, out var moduleURI);
                        byte[] fileContent = null;
                        string fileId = null;

                        // A missing or blank report path leaves fileContent null, stores nothing
                        // and sends the error code in a 200 body.
                        if (string.IsNullOrWhiteSpace(filePath) || !System.IO.File.Exists(filePath))
                        {
                            fileContent = null;
                            res = StatusCode(200, new
                            {
                                success = false,
                                errorCode = new
                                {
                                    errorCode = (int) errorCode,
                                    errorMessage = ErrorMessage.GetErrorMessage(errorCode)
                                }
                            });
                        }
                        else
                        {
                            // The whole file is read into one array. Convert.ToInt32 throws
                            // OverflowException for a file longer than int.MaxValue bytes, which
                            // the catch turns into a 500.
                            using (var binReader = new BinaryReader(System.IO.File.Open(
                                filePath,
                                FileMode.Open,
                                FileAccess.Read)))
                            {
                                binReader.BaseStream.Position = 0;

                                fileContent = binReader.ReadBytes(Convert.ToInt32(binReader.BaseStream.Length));
                                // The id is the array's GetHashCode, which for arrays is the
                                // default object hash rather than a hash of the bytes. Two reports
                                // with the same content can therefore get different ids. If the id
                                // already exists in the session's bucket, Dictionary.Add throws
                                // and the request ends in a 500.
                                fileId = fileContent?.GetHashCode().ToString();
                            }

                            // Appends to this session's existing bucket, or creates a bucket
                            // holding just this entry.
                            lock (SessionManager.fileStorage)
                            {
                                if (SessionManager.fileStorage.ContainsKey(sessionId))
                                {
                                    SessionManager.fileStorage[sessionId].Add(fileId, new Tuple<byte[], string>(fileContent, filePath));
                                }
                                else
                                {
                                    SessionManager.fileStorage.Add(sessionId, new Dictionary<string, Tuple<byte[], string>>
                                    {
                                        {
                                            fileId, new Tuple<byte[], string>(fileContent, filePath)
                                        }
                                    });
                                }
                            }

                            // This success body has only fileId and fileName, unlike the failure
                            // body above, which has success and errorCode.
                            res = StatusCode(200, new
                            {
                                fileId = fileId,
                                fileName = Path.GetFileName(filePath)
                            });

                            // The disk copy is removed only after the bytes are cached and the
                            // response object is built, so the later download depends on the
                            // cached bytes alone.
                            System.IO.File.Delete(filePath);
                        }
                    }
                }
                else
                {
                    res = StatusCode(400, new
                    {
                        errorMessage = Resource.ErrorSessionNotFound
                    });
                }
            }
            catch (Exception ex)
            {
                res = StatusCode(500, new
                {
                    errorMessage = ex.Message
                });
            }

            return res;
        }
    
        /// <summary>
        /// Returns the pattern groups in a RatAuthoringPatternGroupsOutput. The errorCode from the
        /// session call does not reach the response: ErrorType is None and ErrorMessage is empty in
        /// every case, so a failure shows only as Success false.
        /// </summary>
        [HttpGet]
        [Route(getPatternsGroups)]
        public ObjectResult GetPatternGroups(string sessionId)
        {
            ErrorCode errorCode = 0;
            ObjectResult res = null;

            try
            {
                if (!String.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out var session))
                {
                    lock (session)
                    {
                        AuthoringPatternGroup[] authoringPatternGroups = null;

                        var success = session.GetPatternGroups(out authoringPatternGroups, out errorCode);

                        // authoringPatternGroups is whatever the out argument returned, possibly
                        // null when Success is false.
                        RatAuthoringPatternGroupsOutput patternGroupsOutput = new RatAuthoringPatternGroupsOutput()
                        {
                            SessionId = sessionId,
                            ErrorMessage = string.Empty,
                            ErrorType = RatErrorType.None,
                            Success = success,
                            AuthoringPatternGroups = authoringPatternGroups
                        };

                        res = StatusCode(200, patternGroupsOutput);
                    }
                }
                else
                {
                    res = StatusCode(400, new
                    {
                        errorMessage = Resource.ErrorSessionNotFound
                    });
                }
            }
            catch (Exception ex)
            {
                res = StatusCode(500, new
                {
                    errorMessage = ex.Message
                });
            }

            return res;
        }

        /// <summary>
        /// Returns the patterns of one group, chosen by patternGroupCode. As in the groups action,
        /// only Success reflects the call's result, and the array goes out in the field named
        /// AuthoringPattern.
        /// </summary>
        [HttpGet]
        [Route(getPatterns)]
        public ObjectResult GetPatternByPatternGroup(string sessionId, int patternGroupCode)
        {
            ErrorCode errorCode = 0;
            ObjectResult res = null;

            try
            {
                if (!String.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out var session))
                {
                    lock (session)
                    {
                        AuthoringPattern[] authoringPatterns = null;

                        var success = session.GetPatternsByPatternGroup(patternGroupCode,out authoringPatterns, out errorCode);

                        // ErrorType and ErrorMessage are constant here, whatever the session call
                        // reported.
                        RatAuthoringPatternsOutput patternsOutput = new RatAuthoringPatternsOutput()
                        {
                            SessionId = sessionId,
                            ErrorMessage = string.Empty,
                            ErrorType = RatErrorType.None,
                            Success = success,
                            AuthoringPattern = authoringPatterns
                        };

                        res = StatusCode(200, patternsOutput);
                    }
                }
                else
                {
                    res = StatusCode(400, new
                    {
                        errorMessage = Resource.ErrorSessionNotFound
                    });
                }
            }
            catch (Exception ex)
            {
                res = StatusCode(500, new
                {
                    errorMessage = ex.Message
                });
            }

            return res;
        }

        /// <summary>
        /// Scores one requirement's text. It switches a DNG session to the requested project and
        /// module, finds the work product by URI or by code, and runs the session's combined
        /// quality and authoring-assistance calculation on requirementText. Error replies from this
        /// action are bare strings rather than objects.
        /// </summary>
        [HttpGet]
        [Route(GetQualityRouteForWorkproduct)]
        [Display(Description = "getQualityDescription")]
        public ObjectResult GetQualityForWorkProduct(
            string sessionId, string artifactURI, string contextConfigurationURI, string componentURI,
            string moduleURI, string projectAdditionalParameters, string projectAreaURI,
            string projectURI, string requirementText, bool needRefreshDNGCache = false, bool saveQuality = false, int? patternGroupCode = null, int? patternCode = null, bool onlyAuthoring = false, bool isEmptyText = false, bool uriIsFromCache = false)
        {
            // Timing starts before the session lookup, so the reported time includes the license
            // check, the database connection and the module switch.
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // With isEmptyText true, null or whitespace-only text becomes the empty string, so "
            // " becomes "". With isEmptyText false the text passes on as received, including null.
            if(string.IsNullOrWhiteSpace(requirementText) && isEmptyText)
                requirementText = string.Empty;

            try
            {
                if (!String.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out var session))
                {
                    lock (session)
                    {
                        Quarinor.Face.Authoring.AuthoringMetric[] featuresByMetric = null;
                        double absoluteQualityValue = 0;
                        int globalQuality = 0;
                        ErrorCode errorCode = 0;
                        PossibleElement[] possibleElementsNext = null;
                        PossibleElement[] possibleElementsPrevious = null;
                        PossibleElement[] possibleElementsPreviousExceptSynonym = null;
                        MatchingPattern[] matchingPatterns = null;
                        MatchingState matchingState = 0;
                        TermsAssistantItem[] nextPossibleTermsAdvanced = null;
                        string v1 = null;
                        string matchedPath = null;
                        MatchedPattern[] matchedpatterns = null;

                        // The RAT license gates this action, whereas the correctness actions check
                        // NLP.
                        session.EnsureLicenseLocked(RQSApp.RAT);
                        bool projectSet = false;
                        var dngSession = session as DNGWidgetSession;
                        // Module switching happens only for a DNG session that is not disposed and
                        // has a database. Any other session skips it and is treated as already
                        // having its project set.
                        if (dngSession != null && !dngSession.Disposed() && dngSession.DngDatabase != null)
                        {
                            // Connects on demand, so that IsFolderMode and the switch below work
                            // against a connected database.
                            if (!dngSession.DngDatabase.IsConnected())
                            {
                                dngSession.DngDatabase.Connect();
                            }

                            // This is a local copy: the adjustments below change only the value
                            // passed to SwitchModuleInternal.
                            var isFolderMode = dngSession.DngDatabase.IsFolderMode;

                            // With uriIsFromCache true, moduleURI and the folder mode are used as
                            // they are; with false, the request's module value can change the
                            // mode.
                            if (!uriIsFromCache)
                            {
                                // The literal strings null and undefined count as no module. For
                                // example, moduleURI "undefined" with the database in module mode
                                // switches to folder mode, forces a cache refresh, and resolves
                                // the module URI from the artifact.
                                if (string.IsNullOrEmpty(moduleURI) || moduleURI.Equals("null") ||
                                    moduleURI.Equals("undefined"))
                                {
                                    if (!isFolderMode)
                                    {
                                        isFolderMode = true;
                                        needRefreshDNGCache = true;
                                    }

                                    moduleURI = DNGController.GetModuleUriFromArtifactUri(artifactURI, dngSession,
                                        componentURI,
                                        contextConfigurationURI);
                                }
                                else if (isFolderMode)
                                {
                                    // A real module URI while the database is in folder mode
                                    // switches back to module mode, and again forces a cache
                                    // refresh, because the mode passed to the switch now differs
                                    // from the database's.
                                    isFolderMode = false;
                                    needRefreshDNGCache = true;
                                }
                            }

                            // Switches the session to the requested project and module; only
                            // projectSet decides what happens next.
                            dngSession.SwitchModuleInternal(
                                projectAreaURI,
                                projectURI,
                                projectAdditionalParameters,
                                contextConfigurationURI,
                                isFolderMode,
                                moduleURI,
                                out var errorCodeSwitch,
                                out projectSet,
                                needRefreshDNGCache);
                        }
                        else
                        {
                            // Non-DNG sessions, and DNG sessions without a usable database, skip
                            // switching and go straight to the work product lookup.
                            projectSet = true;
                        }

                        if (projectSet)
                        {
                            IWorkproductInformation wi = null;
                            // The URI lookup in the DNG module runs first; for non-DNG sessions or
                            // unknown URIs, the value is treated as a work product code in the
                            // FaceSession's Module.
                            if (dngSession != null)
                            {
                                wi = dngSession?.DngModule?.GetWorkproductByUri(artifactURI);
                            }
                            if (wi == null)
                            {
                                // The cast requires a FaceSession; a session of any other type
                                // throws InvalidCastException, which the catch turns into a 500.
                                wi = ((FaceSession)session)?.Module.GetWorkproductByCode(artifactURI);
                            }

                            if (wi != null)
                            {
                                // headerText is null and onlyAuthoring is forwarded as given. A
                                // false return means the calculation did not succeed, and
                                // errorCode then selects the message sent back.
                                if (session.CalculateQualityForCurrentWorkproduct(
                                    wi,
                                    out featuresByMetric,
                                    out absoluteQualityValue,
                                    out globalQuality,
                                    out errorCode,
                                    out possibleElementsNext,
                                    out possibleElementsPrevious,
                                    out possibleElementsPreviousExceptSynonym,
                                    out matchingPatterns,
                                    out matchingState,
                                    out nextPossibleTermsAdvanced,
                                    out v1,
                                    out matchedPath,
                                    out matchedpatterns,
                                    requirementText,
                                    headerText: null,
                                    patternGroupCode,
                                    patternCode,
                                    onlyAuthoring: onlyAuthoring))
                                {
                                    // The stopwatch is stopped only on this success path, so time
                                    // covers the request up to the finished calculation.
                                    sw.Stop();

                                    // This is the quality part of the reply: per-metric features,
                                    // the global quality id and the absolute quality value.
                                    var rat = new RatQualityTextOutput
                                    {
                                        FeaturesByMetric = featuresByMetric,
                                        GlobalQualityId = globalQuality,
                                        AbsoluteQualityValue = absoluteQualityValue,
                                        SessionId = session.Id,
                                        Success = true,
                                        ErrorMessage = string.Empty,
                                        ErrorType = RatErrorType.None,
                                    };

                                    // This is the authoring part of the reply.
                                    // NextPossibleElements takes the previous-elements list that
                                    // excludes synonyms, while possibleElementsNext and
                                    // possibleElementsPrevious are not sent. Null term lists
                                    // become empty arrays, and NextPossibleTerms holds each
                                    // advanced item's TermName in order, so two items give two
                                    // names.
                                    var ratAuthoring = new RatAuthorTextOutput
                                    {
                                        MatchedPath = matchedPath,
                                        MatchedPatterns = matchedpatterns,
                                        NextPossibleElements = possibleElementsPreviousExceptSynonym,
                                        NextPossibleTerms = nextPossibleTermsAdvanced?.Select(npt => npt.TermName).ToArray() ?? new string[] { },
                                        NextPossibleTermsAdvanced = nextPossibleTermsAdvanced ?? new TermsAssistantItem[] { },
                                        V1 = v1 ?? string.Empty,
                                        MatchingPatterns = matchingPatterns,
                                        MatchingState = matchingState,
                                        SessionId = session.Id,
                                        Success = true,
                                        ErrorMessage = string.Empty,
                                        ErrorType = RatErrorType.None
                                    };

                                    // rat is null when onlyAuthoring is true, while ratAuthor is
                                    // always included. moduleUri echoes the module actually used,
                                    // which may have been resolved from the artifact above.
                                    return StatusCode(200, new
                                    {
                                        rat = (onlyAuthoring ? null : rat),
                                        ratAuthor = ratAuthoring,
                                        moduleUri = moduleURI,
                                        sessionId = session.Id,
                                        message = string.Empty,
                                        status = 0,
                                        success = true,
                                        time = sw.ElapsedMilliseconds
                                    });
                                }
                                else
                                {
                                    // On failure the error text goes back as a bare string body
                                    // with 500, not wrapped in an object.
                                    string errorMessage = ErrorMessage.GetErrorMessage(errorCode);

                                    return StatusCode(500, errorMessage
                                    );
                                }
                            }
                            else
                            {
                                // A 404 is returned when neither the URI lookup nor the code
                                // lookup found the work product.
                                return StatusCode(404, Resource.ErrorNoRequirement);
                            }
                        }
                        else
                        {
                            // projectSet false from SwitchModuleInternal means the module could
                            // not be set, so no lookup or calculation runs.
                            return StatusCode(500, Resource.ErrorModuleHasNotBeenSet);
                        }
                    }
                }

                // This is reached only when the session id is empty or unknown, because every path
                // inside the lock returns.
                return StatusCode(400, Resource.ErrorSessionNotFound
                );
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message
                );
            }
        }

        /// <summary>
        /// Saves quality for one requirement in a DNG widget session. It applies the same project
        /// and module switching as the quality action, then calls SaveWorkproductQuality with the
        /// text and pattern codes. uriIsFromCache defaults to true here, so by default the
        /// request's moduleURI and the database's mode are used without adjustment.
        /// </summary>
        [HttpGet]
        [Route(saveRequirement)]
        public ObjectResult SaveRequirement(
            string sessionId, string artifactURI, string contextConfigurationURI, string componentURI,
            string moduleURI, string projectAdditionalParameters, string projectAreaURI,
            string projectURI, string requirementText, bool needRefreshDNGCache = false, bool saveQuality = false, int? patternGroupCode = null, int? patternCode = null, bool uriIsFromCache = true)
        {
            ErrorCode errorCode = 0;
            try
            {
                // A session of any other type fails this test and gets the same 400 as an unknown
                // id.
                if (!String.IsNullOrEmpty(sessionId) && SessionManager.sessionStorage.TryGetValue(sessionId, out var session)
                                                     && session is DNGWidgetSession)
                {
                    var dngSession = session as DNGWidgetSession;
                    // dngSession and session are the same instance, so this lock excludes the
                    // other actions on the same session.
                    lock (dngSession)
                    {
                        session.EnsureLicenseLocked(RQSApp.RAT);
                        if (!dngSession.DngDatabase.IsConnected())
                        {
                            dngSession.DngDatabase.Connect();
                        }

                        // This is a local folder-mode copy with the same rules as the quality
                        // action: an empty, null or undefined module selects folder mode, and a
                        // real module in folder mode selects module mode, each forcing a cache
                        // refresh.
                        var isFolderMode = dngSession.DngDatabase.IsFolderMode;

                        if (!uriIsFromCache)
                        {
                            if (string.IsNullOrEmpty(moduleURI) || moduleURI.Equals("null") ||
                                moduleURI.Equals("undefined"))
                            {
                                if (!isFolderMode)
                                {
                                    isFolderMode = true;
                                    needRefreshDNGCache = true;
                                }

                                moduleURI = DNGController.GetModuleUriFromArtifactUri(artifactURI, dngSession,
                                    componentURI,
                                    contextConfigurationURI);
                            }
                            else if(isFolderMode)
                            {
                                isFolderMode = false;
                                needRefreshDNGCache = true;
                            }
                        }

                        // projectSet from this switch decides whether the lookup and save run at
                        // all.
                        dngSession.SwitchModuleInternal(
                            projectAreaURI,
                            projectURI,
                            projectAdditionalParameters,
                            contextConfigurationURI,
                            isFolderMode,
                            moduleURI,
                            out var errorCodeSwitch,
                            out var projectSet,
                            needRefreshDNGCache);
                        if (projectSet)
                        {
                            // The DNG URI lookup runs first, then the code lookup on the
                            // FaceSession's Module.
                            IWorkproductInformation wi = dngSession?.DngModule?.GetWorkproductByUri(artifactURI);
                            if (wi == null)
                            {
                                wi = ((FaceSession)session)?.Module?.GetWorkproductByCode(artifactURI);
                            }

                            if (wi != null)
                            {
                                // For a DNG requirement, the incoming text is stored as
                                // DescriptionRtf, and requirementText is then replaced by what
                                // Description returns after that assignment. The quality save
                                // therefore receives that value rather than the raw request text.
                                if (wi is DNGRequirement dngRequirement)
                                {
                                    if (dngRequirement != null)
                                    {
                                        dngRequirement.DescriptionRtf = requirementText;
                                        requirementText = dngRequirement.Description;
                                    }
                                }

                                // The pattern group and pattern codes are forwarded as given,
                                // including null. A false result returns the errorCode's message
                                // as a bare string with 500.
                                if (dngSession.SaveWorkproductQuality(
                                    wi,
                                    out errorCode,
                                    descriptionText: requirementText,
                                    headerText: null,
                                    patternGroupCode,
                                    patternCode))
                                {
                                    // Success returns a RatBooleanOutput with the session id
                                    // instead of the anonymous shapes used by most other actions.
                                    return StatusCode(200, new RatBooleanOutput() { SessionId = session.Id, Success = true, ErrorMessage = string.Empty, ErrorType = RatErrorType.None });
                                }
                                else
                                {
                                    string errorMessage = ErrorMessage.GetErrorMessage(errorCode);

                                    return StatusCode(500, errorMessage);
                                }
                            }
                            else
                            {
                                return StatusCode(404, Resource.ErrorNoRequirement);
                            }
                        }
                        else
                        {
                            return StatusCode(500, Resource.ErrorModuleHasNotBeenSet);
                        }
                    }
                }

                // This is reached when the id is empty, unknown, or does not belong to a DNG
                // widget session.
                return StatusCode(400, Resource.ErrorSessionNotFound);
            }
            catch (Exception ex)
            {
                return StatusCode(500, ex.Message);
            }
        }
    }
}
