/*
 * Site script for the jaldeRia client. Every function here is called from the Blazor components
 * through IJSRuntime (window.<name>); where a component passes a DotNetObjectReference, the
 * [JSInvokable] method names it declares are called back with invokeMethodAsync.
 */
(function () {
    'use strict';

    // ---------------------------------------------------------------- helpers

    // Accepts an element id or an element (an ElementReference arrives as the DOM element).
    function resolveElement(target) {
        if (!target) return null;
        if (typeof target === 'string') return document.getElementById(target);
        return target instanceof Element ? target : null;
    }

    // Calls a [JSInvokable] method; a released reference or a disposed component only logs.
    function callDotNet(dotNetRef, method) {
        var args = Array.prototype.slice.call(arguments, 2);
        if (!dotNetRef) return Promise.resolve();
        try {
            return dotNetRef.invokeMethodAsync.apply(dotNetRef, [method].concat(args))
                .catch(function (err) { console.debug('site.js: ' + method + ' failed', err); });
        } catch (err) {
            console.debug('site.js: ' + method + ' failed', err);
            return Promise.resolve();
        }
    }

    // Height of the fixed app bar, so scrolled-to content is not hidden beneath it.
    function fixedHeaderHeight() {
        var bar = document.querySelector('.mud-appbar');
        if (!bar) return 0;
        var style = getComputedStyle(bar);
        if (style.position !== 'fixed' && style.position !== 'sticky') return 0;
        return bar.getBoundingClientRect().height;
    }

    // Listeners registered under a key, so a component can remove exactly what it added.
    var registry = {};

    function register(key, cleanup) {
        unregister(key);
        registry[key] = cleanup;
    }

    function unregister(key) {
        var cleanup = registry[key];
        if (cleanup) {
            delete registry[key];
            try { cleanup(); } catch (err) { console.debug('site.js: cleanup failed', err); }
        }
    }

    function onScrollAndResize(handler) {
        window.addEventListener('scroll', handler, { passive: true });
        window.addEventListener('resize', handler);
        return function () {
            window.removeEventListener('scroll', handler);
            window.removeEventListener('resize', handler);
        };
    }

    // ---------------------------------------------------------------- page reveal and scrolling

    // Scrolls the page to the very top at once (called on every navigation).
    window.goToTop = function () {
        window.scrollTo({ top: 0, left: 0, behavior: 'instant' });
    };

    var showPageTimer = null;

    // Dims the page while a navigation is under way: the main content and footer fade out and
    // the page loader (#page-loader, rendered by MainLayout) is shown.
    window.dimPage = function () {
        // showPage normally follows from the navigation; this reveals the page if it does not.
        if (!showPageTimer) window.showPage(8000);
        document.querySelectorAll('#main-content, .ivg-footer').forEach(function (el) {
            el.classList.remove('appear');
        });
        var loader = document.getElementById('page-loader');
        if (loader) {
            loader.classList.remove('d-none');
            // Next frame, so the opacity transition starts from the hidden state.
            requestAnimationFrame(function () { loader.classList.add('appear'); });
        }
    };

    // Reveals the page after delayMs milliseconds: hides the page loader and fades the main
    // content and footer back in. Does nothing visible when the page was not dimmed.
    window.showPage = function (delayMs) {
        if (showPageTimer) clearTimeout(showPageTimer);
        showPageTimer = setTimeout(function () {
            showPageTimer = null;
            var loader = document.getElementById('page-loader');
            if (loader) {
                loader.classList.remove('appear');
                loader.classList.add('d-none');
            }
            document.querySelectorAll('#main-content, .ivg-footer').forEach(function (el) {
                el.classList.add('appear');
            });
        }, Number(delayMs) || 0);
    };

    // Smoothly scrolls so the element with id `id` sits at the top, below the fixed app bar.
    // An optional delayMs waits first (used when the target is still being rendered).
    window.scrollToTarget = function (id, delayMs) {
        function go() {
            var el = resolveElement(id);
            if (!el) return;
            var margin = parseFloat(getComputedStyle(el).scrollMarginTop) || 0;
            var offset = margin > 0 ? margin : fixedHeaderHeight();
            var top = el.getBoundingClientRect().top + window.pageYOffset - offset;
            window.scrollTo({ top: Math.max(0, top), behavior: 'smooth' });
        }
        if (delayMs) {
            setTimeout(go, Number(delayMs));
        } else {
            go();
        }
    };

    // ---------------------------------------------------------------- visibility watchers

    // Waiting time before a lazy Fetch counts as visible.
    var VISIBLE_FOR_MS = 300;

    // Calls HandleVisibleForLengthOfTime once, after the element `elementId` has stayed in the
    // viewport for VISIBLE_FOR_MS; scrolling it out before then cancels the wait.
    window.initInvokeOnceWhenVisible = function (elementId, dotNetRef, listenerId) {
        var el = resolveElement(elementId);
        var key = 'visible:' + listenerId;
        var done = false;
        var timer = null;

        function fire() {
            if (done) return;
            done = true;
            unregister(key);
            callDotNet(dotNetRef, 'HandleVisibleForLengthOfTime');
        }

        if (!el || !('IntersectionObserver' in window)) {
            fire();
            return;
        }

        var observer = new IntersectionObserver(function (entries) {
            var visible = entries.some(function (e) { return e.isIntersecting; });
            if (visible && !timer) {
                timer = setTimeout(fire, VISIBLE_FOR_MS);
            } else if (!visible && timer) {
                clearTimeout(timer);
                timer = null;
            }
        });
        observer.observe(el);
        register(key, function () {
            done = true;
            if (timer) clearTimeout(timer);
            observer.disconnect();
        });
    };

    // Removes the watcher set up by initInvokeOnceWhenVisible.
    window.deregisterInvokeOnceWhenVisible = function (listenerId) {
        unregister('visible:' + listenerId);
    };

    // Calls StartCounter once, when the element `elemId` first enters the viewport.
    window.executeWhenInView = function (elemId, dotNetRef) {
        var el = resolveElement(elemId);
        var key = 'inview:' + elemId;
        if (!el || !('IntersectionObserver' in window)) {
            callDotNet(dotNetRef, 'StartCounter');
            return;
        }
        var observer = new IntersectionObserver(function (entries) {
            if (entries.some(function (e) { return e.isIntersecting; })) {
                unregister(key);
                callDotNet(dotNetRef, 'StartCounter');
            }
        });
        observer.observe(el);
        register(key, function () { observer.disconnect(); });
    };

    // Removes the watcher set up by executeWhenInView.
    window.disconnectExecuteWhenInView = function (elemId) {
        unregister('inview:' + elemId);
    };

    // Watches where the bottom of the viewport is relative to the bottom edge of `element` (an id
    // or an element): calls IsAbove while the viewport bottom is above it, MetOrBelow once it
    // reaches or passes it. Called at start and on every change.
    window.detectWhenElementPastBottomOfViewport = function (element, dotNetRef, listenerId) {
        var key = 'pastbottom:' + listenerId;
        var last = null;

        function check() {
            var el = resolveElement(element);
            if (!el) return;
            var metOrBelow = el.getBoundingClientRect().bottom <= window.innerHeight;
            if (metOrBelow === last) return;
            last = metOrBelow;
            callDotNet(dotNetRef, metOrBelow ? 'MetOrBelow' : 'IsAbove');
        }

        register(key, onScrollAndResize(check));
        check();
    };

    // Removes the watcher set up by detectWhenElementPastBottomOfViewport.
    window.removeDetectWhenElementPastBottomOfViewport = function (listenerId) {
        unregister('pastbottom:' + listenerId);
    };

    // Home hero: while the visible part of the hero (`overlay`) is tall enough to hold `content`
    // centred in the viewport, calls OnHasMoreRoom; once it is not, OnNoMoreRoom. One watcher at
    // a time.
    window.detectWhenOverlayHasRoom = function (overlay, content, dotNetRef) {
        var last = null;

        function check() {
            var box = resolveElement(overlay);
            var inner = resolveElement(content);
            if (!box || !inner) return;
            var contentHeight = inner.offsetHeight;
            var hasRoom = box.getBoundingClientRect().bottom >= (window.innerHeight + contentHeight) / 2;
            if (hasRoom === last) return;
            last = hasRoom;
            callDotNet(dotNetRef, hasRoom ? 'OnHasMoreRoom' : 'OnNoMoreRoom');
        }

        register('overlayroom', onScrollAndResize(check));
        check();
    };

    // Removes the watcher set up by detectWhenOverlayHasRoom.
    window.removeDetectWhenOverlayHasRoom = function () {
        unregister('overlayroom');
    };

    // ---------------------------------------------------------------- leaving the tab

    // Calls OnMouseOut when the pointer leaves the page through the top edge (toward the tabs or
    // the address bar).
    window.registerOnTabClose = function (dotNetRef, listenerId) {
        function handler(e) {
            if (e.relatedTarget || e.toElement) return;
            if (e.clientY > 10) return;
            callDotNet(dotNetRef, 'OnMouseOut');
        }
        document.addEventListener('mouseout', handler);
        register('tabclose:' + listenerId, function () {
            document.removeEventListener('mouseout', handler);
        });
    };

    // Removes the listener set up by registerOnTabClose.
    window.deregisterOnTabClose = function (listenerId) {
        unregister('tabclose:' + listenerId);
    };

    // ---------------------------------------------------------------- fragment navigation

    // Scrolls to the element `fragmentId` whenever the address comes to end in #fragmentId while
    // the page is open: a hash change, back/forward, or a click on a link to it on this page.
    window.registerNavigableByFragmentListener = function (fragmentId, listenerId) {
        var hash = '#' + fragmentId;

        function onLocation() {
            if (decodeURIComponent(window.location.hash) === hash) {
                window.scrollToTarget(fragmentId, 100);
            }
        }

        function onClick(e) {
            if (e.button !== 0) return;
            var link = e.target && e.target.closest ? e.target.closest('a[href]') : null;
            if (!link) return;
            var url;
            try { url = new URL(link.href, document.baseURI); } catch (err) { return; }
            if (url.origin === window.location.origin &&
                url.pathname === window.location.pathname &&
                decodeURIComponent(url.hash) === hash) {
                window.scrollToTarget(fragmentId, 100);
            }
        }

        window.addEventListener('hashchange', onLocation);
        window.addEventListener('popstate', onLocation);
        document.addEventListener('click', onClick);
        register('fragment:' + listenerId, function () {
            window.removeEventListener('hashchange', onLocation);
            window.removeEventListener('popstate', onLocation);
            document.removeEventListener('click', onClick);
        });
    };

    // Removes the listeners set up by registerNavigableByFragmentListener.
    window.deregisterNavigableByFragmentListener = function (listenerId) {
        unregister('fragment:' + listenerId);
    };

    // ---------------------------------------------------------------- show more panel

    // Collapsed preview height of a .panel-with-preview panel (keep equal to site.css).
    var PREVIEW_HEIGHT = 240;

    // Reports HandleResize(isUnderThreshold): true when the content of `targetDivId` fits in the
    // collapsed preview, so no Read more button is needed. Reported at start and on each change
    // of the content's size.
    window.register_showMoreExpansionPanelListener = function (dotNetRef, targetDivId) {
        var last = null;

        function check() {
            var el = resolveElement(targetDivId);
            if (!el) return;
            // The panel body around the target carries padding that also takes preview room.
            var body = el.closest('.mud-collapse-wrapper-inner') || el.parentElement || el;
            var under = body.scrollHeight <= PREVIEW_HEIGHT;
            if (under === last) return;
            last = under;
            callDotNet(dotNetRef, 'HandleResize', under);
        }

        var el = resolveElement(targetDivId);
        var observer = null;
        if (el && 'ResizeObserver' in window) {
            observer = new ResizeObserver(check);
            observer.observe(el);
        }
        window.addEventListener('resize', check);
        register('showmore:' + targetDivId, function () {
            if (observer) observer.disconnect();
            window.removeEventListener('resize', check);
        });
        check();
    };

    // Removes the listener set up by register_showMoreExpansionPanelListener.
    window.unregisterResizeListener = function (targetDivId) {
        unregister('showmore:' + targetDivId);
    };

    // ---------------------------------------------------------------- click outside

    function addClickOutside(isInside, dotNetRef, listenerId) {
        function handler(e) {
            if (isInside(e.target)) return;
            callDotNet(dotNetRef, 'OnClickOutside');
        }
        // Registered on the next tick, so the click that opened the content does not close it.
        var timer = setTimeout(function () {
            timer = null;
            document.addEventListener('click', handler, true);
        }, 0);
        register('clickoutside:' + listenerId, function () {
            if (timer) clearTimeout(timer);
            document.removeEventListener('click', handler, true);
        });
    }

    // Calls OnClickOutside when a click lands outside `element`.
    window.initClickOutsideHandler = function (element, dotNetRef, listenerId) {
        addClickOutside(function (target) {
            var el = resolveElement(element);
            return !el || el.contains(target);
        }, dotNetRef, listenerId);
    };

    // Calls OnClickOutside when a click lands outside every element having class `className`.
    window.initClickOutsideHandlerByClassQuery = function (className, dotNetRef, listenerId) {
        addClickOutside(function (target) {
            var inside = false;
            document.querySelectorAll('.' + CSS.escape(className)).forEach(function (el) {
                if (el.contains(target)) inside = true;
            });
            return inside;
        }, dotNetRef, listenerId);
    };

    // Removes the listener set up by either initClickOutsideHandler function.
    window.deregisterClickOutsideHandler = function (listenerId) {
        unregister('clickoutside:' + listenerId);
    };

    // Adds class `classToAdd` to every element having class `className`.
    window.addClassToElementFoundByClass = function (className, classToAdd) {
        document.querySelectorAll('.' + CSS.escape(className)).forEach(function (el) {
            el.classList.add(classToAdd);
        });
    };

    // ---------------------------------------------------------------- carousel

    // The track (`.carousel`) slides sideways inside its box (`.carousel-box`); its position is
    // the index of the slide shown at the left edge.
    var carousels = new WeakMap();

    function slidesOf(track) {
        return Array.prototype.filter.call(track.children, function (c) {
            return c.nodeType === 1;
        });
    }

    function maxOffset(state) {
        return Math.max(0, state.track.scrollWidth - state.box.clientWidth);
    }

    function moveCarousel(state) {
        var slides = slidesOf(state.track);
        if (state.index >= slides.length) state.index = Math.max(0, slides.length - 1);
        if (state.index < 0) state.index = 0;
        var limit = maxOffset(state);
        var target = slides.length ? slides[state.index].offsetLeft - slides[0].offsetLeft : 0;
        var offset = Math.min(target, limit);
        if (target > limit) {
            // Past the end the view stays put, so the index becomes the first slide at the end.
            for (var i = 0; i < slides.length; i++) {
                if (slides[i].offsetLeft - slides[0].offsetLeft >= limit - 1) { state.index = i; break; }
            }
        }
        state.track.style.transform = 'translateX(' + (-offset) + 'px)';
        if (state.buttons) {
            // Buttons are only needed when the slides do not all fit.
            state.buttons.style.visibility = maxOffset(state) > 1 ? '' : 'hidden';
        }
    }

    // Sets up a carousel: keeps the position and the buttons' visibility right when the window
    // is resized, under `listenerId`.
    window.initCarousel = function (track, box, buttons, listenerId) {
        track = resolveElement(track);
        box = resolveElement(box);
        if (!track || !box) return;
        var state = { track: track, box: box, buttons: resolveElement(buttons), index: 0 };
        carousels.set(track, state);

        function update() { moveCarousel(state); }
        var observer = null;
        if ('ResizeObserver' in window) {
            observer = new ResizeObserver(update);
            observer.observe(box);
            observer.observe(track);
        }
        window.addEventListener('resize', update);
        register('carousel:' + listenerId, function () {
            if (observer) observer.disconnect();
            window.removeEventListener('resize', update);
            carousels.delete(track);
        });
        update();
    };

    function stateOf(track) {
        track = resolveElement(track);
        if (!track) return null;
        var state = carousels.get(track);
        if (!state) {
            // Not initialised yet: use the parent as the box.
            state = { track: track, box: track.parentElement || track, buttons: null, index: 0 };
            carousels.set(track, state);
        }
        return state;
    }

    // Moves one slide forward; from the end it goes back to the first slide.
    window.nextSlide = function (track) {
        var state = stateOf(track);
        if (!state) return;
        var slides = slidesOf(state.track);
        var current = slides.length ? slides[Math.min(state.index, slides.length - 1)].offsetLeft - slides[0].offsetLeft : 0;
        state.index = current >= maxOffset(state) - 1 ? 0 : state.index + 1;
        moveCarousel(state);
    };

    // Moves one slide back; from the start it goes to the end.
    window.previousSlide = function (track) {
        var state = stateOf(track);
        if (!state) return;
        state.index = state.index <= 0 ? slidesOf(state.track).length - 1 : state.index - 1;
        moveCarousel(state);
    };

    // Removes the listener set up by initCarousel.
    window.deregisterCarouselListener = function (listenerId) {
        unregister('carousel:' + listenerId);
    };

    // ---------------------------------------------------------------- print, tabs, iframes

    // Opens the print dialog 1700 ms after the call, so the ballot can finish laying out, and not
    // before the page's images have loaded (waiting 5 s at most for them).
    window.printWhenLoaded = function () {
        var started = Date.now();
        var printed = false;
        function print() {
            if (printed) return;
            printed = true;
            setTimeout(function () { window.print(); }, Math.max(0, 1700 - (Date.now() - started)));
        }
        var pending = Array.prototype.filter.call(document.images, function (img) {
            return !img.complete;
        });
        if (!pending.length) {
            print();
            return;
        }
        var left = pending.length;
        pending.forEach(function (img) {
            function one() { if (--left <= 0) print(); }
            img.addEventListener('load', one, { once: true });
            img.addEventListener('error', one, { once: true });
        });
        setTimeout(print, 5000);
    };

    // Opens `url` in a new tab, without giving it access to this window.
    window.openInNewTab = function (url) {
        var win = window.open(url, '_blank', 'noopener,noreferrer');
        if (win) win.opener = null;
    };

    // Sizes embedded iframes to their content. Cross-origin pages can't be measured, so this
    // follows the iframe-resizer message format: each iframe is sent an init message on load and
    // its height is taken from "[iFrameSizer]<id>:<height>:<width>:<type>" replies. Same-origin
    // iframes are measured directly. `options.log` turns on console logging; `target` is a
    // selector or element (default: every iframe).
    var resizedFrames = {};
    var frameCounter = 0;

    window.iFrameResize = function (options, target) {
        options = options || {};
        var log = options.log ? function (m) { console.log('iFrameResize: ' + m); } : function () { };
        var frames = typeof target === 'string' ? document.querySelectorAll(target)
            : target ? [resolveElement(target)] : document.querySelectorAll('iframe');

        Array.prototype.forEach.call(frames, function (frame) {
            if (!frame || frame.tagName !== 'IFRAME') return;
            if (!frame.id) frame.id = 'iFrameResizer' + (frameCounter++);
            resizedFrames[frame.id] = frame;
            frame.style.overflow = 'hidden';

            function init() {
                try {
                    // Null for a cross-origin page; about:blank is the frame before it loads.
                    var doc = frame.contentDocument;
                    if (doc && doc.body && doc.URL !== 'about:blank') {
                        var h = doc.documentElement.scrollHeight;
                        if (h > 0) frame.style.height = h + 'px';
                        log(frame.id + ' measured directly');
                        return;
                    }
                } catch (err) { /* cross-origin */ }
                if (frame.contentWindow) {
                    frame.contentWindow.postMessage('[iFrameSizer]' + frame.id +
                        ':8:false:' + !!options.log + ':32:true:true:null:bodyOffset:null:null:0:false:parent:scroll:true', '*');
                    log(frame.id + ' init sent');
                }
            }
            frame.addEventListener('load', init);
            init();
        });
    };

    window.addEventListener('message', function (e) {
        if (typeof e.data !== 'string' || e.data.indexOf('[iFrameSizer]') !== 0) return;
        var parts = e.data.slice('[iFrameSizer]'.length).split(':');
        var frame = resizedFrames[parts[0]];
        var height = parseInt(parts[1], 10);
        if (!frame || !(height > 0)) return;
        if (frame.contentWindow && e.source !== frame.contentWindow) return;
        frame.style.height = height + 'px';
    });

    // Appends this page's query string to the donation iframe's src, so tracking parameters
    // reach the form. The src is read from the element `formId`, or from `widgetId` (the iframe)
    // when no element has that id.
    window.ensureCorrectSrc = function (args) {
        try {
            args = args || {};
            var query = window.location.search;
            if (!query.length) return;
            if (query.charAt(0) === '?') query = '&' + query.slice(1);
            var frame = document.getElementById(args.widgetId);
            var source = document.getElementById(args.formId) || frame;
            if (!frame || !source) return;
            var src = source.getAttribute('src') || '';
            if (src.indexOf(query) !== -1) return;
            frame.setAttribute('src', src + query);
        } catch (err) {
            console.log(err);
        }
    };

    // ---------------------------------------------------------------- browser info

    // The browser's user agent string.
    window.getUserAgent = function () {
        return navigator.userAgent;
    };

    // The page this visitor came from, or an empty string.
    window.getReferrer = function () {
        return document.referrer || '';
    };

    // The value of query-string parameter `name`, or null when it is absent.
    window.getQueryStringParameter = function (name) {
        return new URLSearchParams(window.location.search).get(name);
    };

    // Whether the query string holds parameter `name`.
    window.hasQueryStringParameter = function (name) {
        return new URLSearchParams(window.location.search).has(name);
    };

    // The visitor's IP address as this site's own server sees it: GET api/ip returns it as plain
    // text (a JSON string or an object with an ip field is read as well). Empty string when the
    // request fails.
    window.getIpAddress = function () {
        return fetch(new URL('api/ip', document.baseURI), { cache: 'no-store' })
            .then(function (r) { return r.ok ? r.text() : ''; })
            .then(function (text) {
                text = (text || '').trim();
                if (text.charAt(0) === '"' || text.charAt(0) === '{') {
                    var value = JSON.parse(text);
                    text = typeof value === 'string' ? value : (value.ip || value.IP || '');
                }
                return String(text).trim();
            })
            .catch(function () { return ''; });
    };
})();
