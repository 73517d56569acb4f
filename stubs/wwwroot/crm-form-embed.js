// Stand-in for the outside CRM's form embed (its script on the CRM's host, which can't be reached
// here). A page marks where a CRM form goes with a script tag that carries data-vform; the embed
// draws the form there and, when a visitor signs up, hands the CRM's answer (the email) to
// VirtuousForms.settings.onSuccess, which the page sets in the script that follows the tag. Here the
// form has one email field, and the page's own onSuccess records the lead with this site.
(function () {
    window.VirtuousForms = window.VirtuousForms || { settings: {} };

    function draw(tag) {
        tag.setAttribute('data-drawn', '');
        // Blazor adds a script's text piece by piece, so the browser ran only the first piece of the
        // page's settings script: run it whole, as the browser runs a page's own script.
        var settings = tag.nextElementSibling;
        if (settings && settings.tagName === 'SCRIPT' && !settings.src) {
            try { new Function(settings.textContent)(); } catch (e) { console.error(e); }
        }
        var form = document.createElement('form');
        form.className = 'crm-form';
        form.noValidate = true;
        form.innerHTML = '<label>Email <input type="email" name="email"></label> <button type="submit">Sign up</button>'
            + '<div class="crm-form-message" role="status"></div>';
        form.addEventListener('submit', function (e) {
            e.preventDefault();
            var email = form.elements.email.value.trim();
            if (!/^[^@\s]+@[^@\s]+\.[^@\s]+$/.test(email)) {
                form.querySelector('.crm-form-message').textContent = 'Please enter a valid email address.';
                return;
            }
            var onSuccess = window.VirtuousForms.settings && window.VirtuousForms.settings.onSuccess;
            if (onSuccess) onSuccess({ email: email });
            form.innerHTML = '<div class="crm-form-message" role="status">Thank you for signing up!</div>';
        });
        (settings || tag).after(form);
    }

    new MutationObserver(function () {
        document.querySelectorAll('script[data-vform]:not([data-drawn])').forEach(draw);
    }).observe(document.documentElement, { childList: true, subtree: true });
})();
