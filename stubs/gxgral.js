/* Stand-in for GeneXus's client scripts: it only shows the page, whose body starts at opacity 0. */
document.addEventListener("DOMContentLoaded", function () { document.body.style.opacity = 1; });
