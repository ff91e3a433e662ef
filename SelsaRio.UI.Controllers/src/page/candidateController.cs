/*
 * Serves two candidate pages, Index and AddNote; each returns its default view without a model,
 * with shared behavior coming from baseController.
 */
using System;
using System.Web;
using System.Web.Mvc;
using SelsaRio.Logic;
using SelsaRio.Entity;
using SelsaRio.Core;

namespace SelsaRio.UI.Controllers.page
{
    public class candidateController : baseController
    {
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult AddNote()
        {
            return View();
        }
    }
}
