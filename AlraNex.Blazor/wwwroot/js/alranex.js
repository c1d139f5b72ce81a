// Browser side of AlraNex.Blazor: the functions the components call through IJSRuntime
// ("AlraNex.<Namespace>.<function>"). The filter parser (script/peg) adds AlraNex.ElementSearchGrammar.
window.AlraNex = (function () {
	const $ = selector => document.querySelector(selector);
	const byId = id => document.getElementById(id);
	const escapeHtml = text => String(text ?? '').replace(/[&<>"']/g, c => '&#' + c.charCodeAt(0) + ';');

	// Restarts a short CSS animation class (see alranex.css) on the element.
	function flash(element, cssClass) {
		element.classList.remove(cssClass);
		void element.offsetWidth;
		element.classList.add(cssClass);
		setTimeout(() => element.classList.remove(cssClass), 1000);
	}

	// Opens and closes Bootstrap-style dropdowns ([data-bs-toggle=dropdown] + .dropdown-menu).
	document.addEventListener('click', e => {
		const toggle = e.target.closest('[data-bs-toggle="dropdown"]');
		const menu = toggle?.parentElement.querySelector('.dropdown-menu');
		document.querySelectorAll('.dropdown-menu.show').forEach(m => m !== menu && !m.contains(e.target) && m.classList.remove('show'));
		if (menu && !toggle.classList.contains('disabled')) menu.classList.toggle('show');
	});

	function cookie(name, value, seconds) {
		document.cookie = name + '=' + encodeURIComponent(value) + '; max-age=' + Math.round(seconds) + '; path=/; SameSite=Strict';
	}

	function readCookie(name) {
		const match = document.cookie.split('; ').find(c => c.startsWith(name + '='));
		return match ? decodeURIComponent(match.substring(name.length + 1)) : null;
	}

	const Helper = {
		consoleLog: message => console.log(message),
		cssEscape: text => CSS.escape(text),
		setWindowTitle: title => { document.title = title; },
		goBack: () => history.back(),
		exit: () => window.close(),
		hideHexagonLoader: () => document.querySelectorAll('.hexagon-loader').forEach(e => e.remove()),
		changeToDarkMode: isDark => {
			document.documentElement.classList.toggle('dark-mode', !!isDark);
			document.documentElement.setAttribute('data-bs-theme', isDark ? 'dark' : 'light');
		},
		async copyTextToClipboard(text) {
			try {
				await navigator.clipboard.writeText(text);
			} catch {
				const area = document.createElement('textarea');
				area.value = text;
				area.style.position = 'fixed';
				area.style.opacity = '0';
				document.body.appendChild(area);
				area.select();
				document.execCommand('copy');
				area.remove();
			}
		},
		animateControl: (selector, status) => document.querySelectorAll(selector).forEach(e => flash(e, 'animate-' + status)),
		// .modal is the Bootstrap dialog class; the Telerik dialog is a .k-dialog.
		shakeControl: selector => {
			const element = $(selector) || (selector === '.modal' ? $('.k-dialog') : null);
			if (element) flash(element, 'shake');
		},
		scrollIntoView(selector, containerSelector) {
			const element = ($(containerSelector) || document).querySelector(selector);
			if (element) element.scrollIntoView({ block: 'nearest', inline: 'nearest' });
		},
		scrollToEnd(id) {
			const element = byId(id);
			if (element) element.scrollLeft = element.scrollWidth;
		},
		scrollElementHorizontal(id, right) {
			const element = byId(id);
			if (element) element.scrollBy({ left: (right ? 1 : -1) * element.clientWidth / 2, behavior: 'smooth' });
		},
		// Dropdowns inside the horizontally scrolled navbar would be clipped: show them fixed below the button.
		alignDropdownInNavbar(id) {
			const dropdown = byId(id), menu = dropdown?.querySelector('.dropdown-menu');
			if (!menu) return;
			const rect = dropdown.getBoundingClientRect();
			Object.assign(menu.style, { position: 'fixed', left: rect.left + 'px', top: rect.bottom + 'px' });
		},
		// The tree rows scroll horizontally through one dummy scrollbar per branch below the trees.
		refreshTreeScrollbars() {
			for (const branch of ['a', 'b', 'm']) {
				const tree = byId('branch' + branch.toUpperCase() + 'Tree'), wrapper = byId('tree_dummy_scrollbar_wrapper_branch_' + branch);
				if (!tree || !wrapper) continue;
				byId('tree_dummy_scrollbar_branch_' + branch).style.width = tree.scrollWidth + 'px';
				wrapper.onscroll = () => { tree.scrollLeft = wrapper.scrollLeft; };
			}
		},
		// The main splitter fills the window below the navbar, whose height changes when it wraps.
		observeResizingFromNavbar() {
			const fit = () => {
				const navbar = $('.navbar'), splitter = $('.k-splitter');
				if (splitter) splitter.style.height = (innerHeight - (navbar ? navbar.getBoundingClientRect().bottom : 0)) + 'px';
			};
			if ($('.navbar')) new ResizeObserver(fit).observe($('.navbar'));
			addEventListener('resize', fit);
			fit();
		},
		observeResizingFromImpactedDiagramsList() {
			const list = $('[id^="impacted_diagram"]');
			if (list) new ResizeObserver(Helper.setImpactedDiagramsFilterDropdownMaxHeight).observe(list);
		},
		setImpactedDiagramsFilterDropdownMaxHeight() {
			const dropdown = byId('impacted_diagrams_saved_filters_dropdown');
			if (!dropdown) return;
			dropdown.style.maxHeight = Math.max(100, innerHeight - dropdown.parentElement.getBoundingClientRect().bottom - 10) + 'px';
			dropdown.style.overflowY = 'auto';
		},
		// Inside the MMS connector page the logo starts over with a fresh AlraNex.
		onLogoClicked: () => Helper.notifyParentWindow('logo-clicked'),
		notifyParentWindow(command) {
			if (window.parent !== window) window.parent.postMessage({ alranex: command }, location.origin);
		},
		getTextContent(id) {
			const element = byId(id);
			return element ? ('value' in element ? element.value : element.textContent) : null;
		},
		readCookie,
		writeCookie: (name, value, hours) => cookie(name, value, hours * 3600),
		deleteCookie: name => cookie(name, '', 0),
		getNavigatorMetaData() {
			const clean = value => String(value ?? '').replace(/[|=]/g, '');
			return ['userAgent=' + clean(navigator.userAgent), 'timestamp=' + clean(Intl.DateTimeFormat().resolvedOptions().timeZone),
				'language=' + clean(navigator.language), 'platform=' + clean(navigator.platform)].join('|');
		},
		// Parses a resolved filter string into an ImpactedElementsQuery and remembers it as a recent filter.
		parseSearchTerm(query, isElements) {
			const result = AlraNex.ElementSearchGrammar.parse(query);
			const key = 'AlraNex.recentFilters.' + (isElements ? 'elements' : 'diagrams');
			const recent = JSON.parse(localStorage.getItem(key) || '[]').filter(q => q !== query);
			localStorage.setItem(key, JSON.stringify([query, ...recent].slice(0, 10)));
			return result;
		}
	};

	const Dialogs = {
		animateBranch: (branch, status) => Helper.animateControl('#new_session_' + branch, status),
		animateBranches: status => ['Base', 'A', 'B'].forEach(branch => Dialogs.animateBranch(branch, status)),
		// Keeps the dialog from shrinking when its tabs switch.
		keepDialogHeight() {
			const content = $('.modal-content');
			if (content) content.style.minHeight = content.offsetHeight + 'px';
		},
		// The CSV is written by the AlraNex host, so the user names a path on that machine.
		showSaveCsvFileDialog: fileName => prompt('Save as (path on the AlraNex host):', fileName),
		// The license text goes into the hidden #output field, read later through Helper.getTextContent.
		browseForLicenseFile(fileInputId, fileNameId) {
			const input = byId(fileInputId);
			input.onchange = async () => {
				const file = input.files[0];
				if (!file) return;
				byId(fileNameId).value = file.name;
				byId('output').value = await file.text();
			};
			input.click();
		}
	};

	// Pan and zoom through the viewBox of the diagram <svg> in #branch{A|B|M}Diagram.
	const viewers = {}, popOuts = {};
	let diagramView = null;
	const svgGuid = /^\{?[0-9A-Fa-f]{8}-/;

	function applyView(viewer) {
		const v = viewer.view;
		viewer.svg.setAttribute('viewBox', [v.x, v.y, v.w, v.h].join(' '));
	}

	async function syncBy() {
		try { return await diagramView.invokeMethodAsync('GetSyncBySetting'); } catch { return 'PanAndZoom'; }
	}

	const SvgViewer = {
		init(dotNetReference) {
			diagramView = dotNetReference;
		},
		refreshSvgViewer(branch) {
			const svg = byId('branch' + branch + 'Diagram')?.querySelector('svg');
			if (!svg || viewers[branch]?.svg === svg) return;
			const box = svg.viewBox?.baseVal;
			const base = box && box.width ? { x: box.x, y: box.y, w: box.width, h: box.height }
				: { x: 0, y: 0, w: parseFloat(svg.getAttribute('width')) || 1, h: parseFloat(svg.getAttribute('height')) || 1 };
			const viewer = viewers[branch] = { svg, base, view: { ...base } };
			svg.setAttribute('width', '100%');
			svg.setAttribute('preserveAspectRatio', 'xMidYMid meet');
			applyView(viewer);
			let drag = null, moved = false;
			svg.addEventListener('wheel', e => {
				e.preventDefault();
				SvgViewer.executeCommand(branch, e.deltaY < 0 ? 'zoomIn' : 'zoomOut', '', null, false, false);
			});
			svg.addEventListener('mousedown', e => { drag = { x: e.clientX, y: e.clientY }; moved = false; });
			svg.addEventListener('mousemove', e => {
				if (!drag) return;
				const scale = viewer.view.w / svg.getBoundingClientRect().width;
				viewer.view.x -= (e.clientX - drag.x) * scale;
				viewer.view.y -= (e.clientY - drag.y) * scale;
				moved = moved || Math.abs(e.clientX - drag.x) + Math.abs(e.clientY - drag.y) > 2;
				drag = { x: e.clientX, y: e.clientY };
				applyView(viewer);
			});
			svg.addEventListener('mouseup', async () => {
				drag = null;
				if (moved && await syncBy() === 'PanAndZoom') SvgViewer.executeCommand(branch, 'synchronize');
			});
			svg.addEventListener('mouseleave', () => { drag = null; });
			svg.addEventListener('click', e => {
				if (moved) return;
				let element = e.target;
				while (element && element !== svg && !svgGuid.test(element.id)) element = element.parentNode;
				if (!element || element === svg) return;
				const diagramObject = e.target.closest('[data-diagram-object]')?.getAttribute('data-diagram-object') ?? null;
				diagramView?.invokeMethodAsync('ElementClicked', branch, element.id, diagramObject);
			});
		},
		async executeCommand(branch, command, guid, data, stopPropagation, ignoreSiblingPropagation) {
			const viewer = viewers[branch];
			if (!viewer) return;
			const v = viewer.view, zoom = factor => Object.assign(v, { x: v.x + v.w * (1 - factor) / 2, y: v.y + v.h * (1 - factor) / 2, w: v.w * factor, h: v.h * factor });
			if (command === 'reset') viewer.view = { ...viewer.base };
			else if (command === 'zoomIn') zoom(0.8);
			else if (command === 'zoomOut') zoom(1.25);
			else if (command === 'centerElement') {
				const element = viewer.svg.querySelector('[id="' + (guid || viewer.highlighted) + '"]');
				const rect = element?.getBoundingClientRect();
				if (!rect || !rect.width) return;
				const center = new DOMPoint(rect.x + rect.width / 2, rect.y + rect.height / 2).matrixTransform(viewer.svg.getScreenCTM().inverse());
				Object.assign(v, { x: center.x - v.w / 2, y: center.y - v.h / 2 });
			} else if (command === 'synchronize') {
				Object.entries(viewers).forEach(([b, other]) => { if (b !== branch) { other.view = { ...v }; applyView(other); } });
				return;
			}
			applyView(viewer);
			if (!stopPropagation && !ignoreSiblingPropagation && command !== 'centerElement' && await syncBy() === 'PanAndZoom') {
				Object.keys(viewers).filter(b => b !== branch).forEach(b => SvgViewer.executeCommand(b, command, guid, data, true, true));
			}
		},
		highlightElement(branch, guid) {
			const viewer = viewers[branch];
			if (!viewer) return;
			SvgViewer.clearHighlight(branch);
			viewer.highlighted = guid;
			viewer.svg.querySelectorAll('[id="' + guid + '"]').forEach(e => e.classList.add('highlighted'));
		},
		clearHighlight(branch) {
			viewers[branch]?.svg.querySelectorAll('.highlighted').forEach(e => e.classList.remove('highlighted'));
		},
		// Opens the diagram of one branch in its own window (route popout/{branch}/{contextId}) or closes it.
		togglePopOutWindow(branch, branchName, contextId) {
			const state = open => diagramView?.invokeMethodAsync('SetPopOutWindowState', branchName, open);
			if (popOuts[branch] && !popOuts[branch].closed) {
				popOuts[branch].close();
				return;
			}
			const popOut = popOuts[branch] = window.open('popout/' + branch + '/' + contextId, 'alranex_popout_' + branch, 'width=1000,height=700');
			state(true);
			const timer = setInterval(() => { if (popOut.closed) { clearInterval(timer); state(false); } }, 500);
		}
	};

	let propertyViewer = null;
	const PropertyViewer = {
		init(dotNetReference) {
			propertyViewer = dotNetReference;
		},
		// Called by the "Click to expand it" link of collapsed large values.
		reload: () => propertyViewer?.invokeMethodAsync('Reload', false),
		showEditor(selector, value, hasHtmlPreview) {
			const editor = $(selector);
			if (!editor) return;
			if (value != null) editor.value = value;
			editor.focus();
		},
		getEditorValue: selector => $(selector)?.value ?? null
	};

	// Autocomplete of the filter box: what the grammar expects at the cursor, property values from
	// the backend (FilterPanel.FetchPropertyValueHints) and the recent filters of parseSearchTerm.
	let filterPanel = null;
	const sentinel = '\x01';

	function expectedAt(text) {
		try {
			AlraNex.ElementSearchGrammar.parse(text + sentinel);
		} catch (e) {
			if (e.expected && e.location.start.offset === text.length) {
				return e.expected.filter(x => x.type === 'literal').map(x => x.text);
			}
		}
		return [];
	}

	const Filter = {
		init(dotNetReference) {
			filterPanel = dotNetReference;
		},
		async calculateHints(text, isElements) {
			const hint = (value, insertOffset, isFromHistory) => ({ value, insertOffset, isFromHistory: !!isFromHistory, hasDivider: false });
			const recent = text.trim() ? [] : JSON.parse(localStorage.getItem('AlraNex.recentFilters.' + (isElements ? 'elements' : 'diagrams')) || '[]')
				.map(query => hint(query, -text.length, true));
			const valueContext = /([A-Za-z]+):\s*(?:"((?:[^"\\]|\\.)*)|([^\s()"]*))$/.exec(text);
			if (valueContext && filterPanel) {
				const typed = valueContext[2] ?? valueContext[3];
				const values = await filterPanel.invokeMethodAsync('FetchPropertyValueHints', { propertyName: valueContext[1], filter: typed, mode: isElements ? 'element' : 'diagram' });
				const length = typed.length + (valueContext[2] !== undefined ? 1 : 0);
				return values.map(v => hint(/^[^\x00-\x20()"#$][^\x00-\x20()"]*$/.test(v) ? v : '"' + v.replace(/["\\]/g, '\\$&') + '"', -length));
			}
			const partial = /[#$]?[A-Za-z0-9_]*$/.exec(text)[0], prefix = text.substring(0, text.length - partial.length);
			const candidates = [];
			for (const literal of expectedAt(prefix)) {
				if (literal === '#' || literal === '$') candidates.push(...expectedAt(prefix + literal).map(x => literal + x));
				else if (/[A-Za-z]/.test(literal)) candidates.push(literal);
			}
			const hints = [...new Set(candidates)].filter(c => c.toLowerCase().startsWith(partial.toLowerCase()) && c !== partial).map(c => hint(c, -partial.length));
			if (recent.length && hints.length) hints[0].hasDivider = true;
			return [...recent, ...hints];
		}
	};

	// Tab applies the selected hint (FilterPanel.OnKeyDown) instead of leaving the filter box.
	document.addEventListener('keydown', e => {
		if (e.key === 'Tab' && e.target.classList?.contains('filter-panel-input') && $('.autocomplete-hints')) e.preventDefault();
	}, true);

	const ElementSearchService = {
		// Loads the generated filter parser script (api/filter/parser) into the page.
		async reloadFilterParser(hints, parserFilePath) {
			const response = await fetch(parserFilePath, { cache: 'no-store' });
			if (!response.ok) throw new Error('Filter parser not available: ' + response.status);
			const script = document.createElement('script');
			script.textContent = await response.text();
			document.head.appendChild(script).remove();
		}
	};

	function showToast(kind, message, title, autoHide) {
		let container = byId('toasts_container');
		if (!container) {
			container = document.body.appendChild(document.createElement('div'));
			container.id = 'toasts_container';
		}
		const toast = container.appendChild(document.createElement('div'));
		toast.className = 'toast show toast-' + kind;
		toast.setAttribute('role', 'alert');
		toast.innerHTML = '<div class="toast-header"><strong class="me-auto">' + escapeHtml(title) +
			'</strong><button type="button" class="btn-close" aria-label="Close"></button></div><div class="toast-body">' + (message ?? '') + '</div>';
		toast.querySelector('.btn-close').onclick = () => toast.remove();
		if (autoHide) setTimeout(() => toast.remove(), 5000);
	}

	const Toasts = {
		show: (message, title, autoHide) => showToast('info', message, title, autoHide),
		showSuccess: (message, title, autoHide) => showToast('success', message, title, autoHide),
		showWarning: (message, title, autoHide) => showToast('warning', message, title, autoHide),
		showError: (message, title, autoHide) => showToast('error', message, title, autoHide),
		clear: () => byId('toasts_container')?.replaceChildren()
	};

	// Word diff (longest common subsequence of tokens), HTML-escaped, changes in <del>/<ins>.
	const TextDiff = {
		decorateWithDiffStyle(oldValue, newValue) {
			const a = String(oldValue ?? '').match(/\s+|\w+|[^\w\s]/g) || [], b = String(newValue ?? '').match(/\s+|\w+|[^\w\s]/g) || [];
			if ((a.length + 1) * (b.length + 1) > 4000000) return '<del>' + escapeHtml(oldValue) + '</del><ins>' + escapeHtml(newValue) + '</ins>';
			const n = a.length, m = b.length, lcs = new Uint32Array((n + 1) * (m + 1));
			for (let i = n - 1; i >= 0; i--) {
				for (let j = m - 1; j >= 0; j--) {
					lcs[i * (m + 1) + j] = a[i] === b[j] ? lcs[(i + 1) * (m + 1) + j + 1] + 1 : Math.max(lcs[(i + 1) * (m + 1) + j], lcs[i * (m + 1) + j + 1]);
				}
			}
			let html = '', tag = '', i = 0, j = 0;
			const emit = (t, token) => {
				if (t !== tag) html += (tag ? '</' + tag + '>' : '') + (t ? '<' + t + '>' : '');
				tag = t;
				html += escapeHtml(token);
			};
			while (i < n || j < m) {
				if (i < n && j < m && a[i] === b[j]) { emit('', a[i]); i++; j++; }
				else if (i < n && (j === m || lcs[(i + 1) * (m + 1) + j] >= lcs[i * (m + 1) + j + 1])) emit('del', a[i++]);
				else emit('ins', b[j++]);
			}
			return html + (tag ? '</' + tag + '>' : '');
		}
	};

	// The MMS connector page shows AlraNex in the iframe #alranex and reacts to its notifyParentWindow messages.
	let mmsConnector = null;
	const MmsConnector = {
		init(dotNetReference) {
			mmsConnector = dotNetReference;
			const methods = { 'merge-completed': 'MergeCompleted', 'no-differences-found': 'NoDifferencesFound', 'open-new-session-dialog': 'OpenNewSessionDialog', 'logo-clicked': 'ResetAlraNex' };
			addEventListener('message', e => {
				const method = e.origin === location.origin && methods[e.data?.alranex];
				if (method) mmsConnector.invokeMethodAsync(method);
			});
		},
		readCookie,
		writeCookie: (name, value, days) => cookie(name, value, days * 86400),
		deleteCookie: name => cookie(name, '', 0),
		shakeControl: selector => Helper.shakeControl(selector),
		loadAlraNexUrl(url) {
			const frame = byId('alranex');
			frame.src = url;
			frame.classList.remove('faded-out');
		},
		fadeOutAlraNex() {
			const frame = byId('alranex');
			frame.classList.add('faded-out');
			setTimeout(() => { if (frame.classList.contains('faded-out')) frame.src = 'about:blank'; }, 500);
		}
	};

	return { Helper, Dialogs, SvgViewer, PropertyViewer, Filter, ElementSearchService, Toasts, TextDiff, MmsConnector };
})();
